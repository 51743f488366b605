/*
 * Keeps the open windows in a list ordered by show time, with the top window as the last entry.
 * Init finds the scene's canvas and backdrop, hooks the backdrop click to close the top window,
 * and clears any open windows. Show adds a window now or after a real-time delay. The Hide
 * variants remove windows, start their hide animation, and destroy or disable them once it ends.
 * Each change refreshes the backdrop. Waits use real time, matching the default animation, whose
 * tweens ignore time scale.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Utils;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.Windows{
    public class WindowModel : IWindowModel{
        Transform IWindowModel.WindowsParent{
            get { return windowCanvas.WindowParent; }
        }

        WindowCanvas windowCanvas;
        WindowFade windowFade;

        readonly List<Window> windows = new List<Window>();

        public void Init(){
            Debug.Log("[Window] Initializing...");
            windowCanvas = GameObject.FindObjectOfType<WindowCanvas>();
            windowFade = GameObject.FindObjectOfType<WindowFade>();
            windowFade.OnClick += HideTopWindow;

            Hide();
        }

        public Window GetTop(){
            if (windows.Count > 0)
                return windows[windows.Count - 1];

            return null;
        }

        public void Show(Window window, float delay = 0f){
            // The window stays inactive until ShowNow runs, so a delayed window stays hidden
            // during the wait.
            window.gameObject.SetActive(false);
            if (delay > 0){
                CoroutineManager.StartCoroutine(ShowDelayed(window, delay));
            }
            else{
                ShowNow(window);
            }
        }

        IEnumerator ShowDelayed(Window window, float delay){
            yield return new WaitForSecondsRealtime(delay);

            ShowNow(window);
        }

        void ShowNow(Window window){
            if (window == null)
                return;

            window.gameObject.SetActive(true);

            CanvasGroup canvasGroup = window.CanvasGroup;
            if (canvasGroup != null){
                // Undoes DisableDelayed, so a window hidden with destroy set to false can be shown
                // again.
                canvasGroup.interactable = true;
                canvasGroup.blocksRaycasts = true;
            }

            windows.Add(window);

            // Reparenting comes before AnimateShow because the default animation captures the
            // parent on first use.
            window.transform.SetParent(windowCanvas.WindowParent, false);
            window.AnimateShow();
            RefreshFade();
        }

        public void HideTopWindow(){
            Window topWindow = GetTop();
            if (topWindow != null)
                Hide(topWindow);
        }

        public void Hide(Window window, bool destroy = true){
            // Remove returns false for a window not in the list, so hiding it twice, or hiding one
            // never shown, does nothing.
            bool success = windows.Remove(window);
            if (success){
                if (destroy)
                    CoroutineManager.StartCoroutine(DestroyDelayed(window.gameObject, window.AnimateHide()));
                else
                    CoroutineManager.StartCoroutine(DisableDelayed(window.gameObject, window.AnimateHide()));
                RefreshFade();
            }
        }

        IEnumerator DestroyDelayed(GameObject window, float delay){
            yield return new WaitForSecondsRealtime(delay);

            GameObject.Destroy(window);
        }

        public void Hide<T>() where T : Window{
            // The matches, subclasses of T included, are copied first because Hide(window) removes
            // from the list being searched.
            List<T> windowsCopy = windows.OfType<T>().ToList();
            foreach (T window in windowsCopy)
                Hide(window);
        }

        public void Hide(){
            foreach (Window window in windows)
                CoroutineManager.StartCoroutine(DestroyDelayed(window.gameObject, window.AnimateHide()));

            windows.Clear();
            RefreshFade();
        }

        void RefreshFade(){
            windowFade.Refresh(windows.Count, GetTop());
        }

        IEnumerator DisableDelayed(GameObject window, float delay){
            yield return new WaitForSecondsRealtime(delay);

            CanvasGroup canvasGroup = window.GetComponent<CanvasGroup>();
            if (canvasGroup != null){
                canvasGroup.interactable = false;
                canvasGroup.blocksRaycasts = false;
            }
        }

    }
}
