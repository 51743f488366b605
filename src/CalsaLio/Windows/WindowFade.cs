/*
 * Backdrop image for the open windows. The window model calls Refresh whenever its list changes.
 * Refresh takes the alpha, click blocking and close-on-click setting from the top window, and
 * fades out and disables the image when no window is open. Clicks go out through OnClick, which
 * the model uses to hide the top window.
 */
using DG.Tweening;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.Windows{
    [RequireComponent(typeof(Image))]
    public class WindowFade : MonoBehaviour, IPointerClickHandler{
        UnityAction onClick;

        public event UnityAction OnClick{
            add{ onClick += value; }
            remove{ onClick -= value; }
        }

        [SerializeField]
        float fadeDuration = 0.15f;
        [SerializeField, Range(0, 1)]
        float fadeAmount = 0.5f;

        bool hideOnClick;
        Image image;

        Image Image{
            get
            {
                if (image != null)
                    return image;

                return image = GetComponent<Image>();
            }
        }

        void Awake(){
            Image.enabled = false;
        }

        public void Refresh(int windowsCount, Window topWindow){
            // With two windows the backdrop gets sibling index 1; if it shares the windows'
            // parent, that places it just below the topmost window.
            transform.SetSiblingIndex(Mathf.Max(windowsCount - 1, 0));

            // Stops a running fade so the new one starts from the current alpha instead of
            // competing with it.
            if (DOTween.IsTweening(Image))
                Image.DOKill();

            if (windowsCount > 0){
                Image.enabled = true;
                Image.DOFade(GetFadeAlpha(topWindow.fadeMode), fadeDuration).SetUpdate(true);
                Image.raycastTarget = topWindow.blockInput;
                hideOnClick = topWindow.hideOnFadeClick;
            }
            else{
                Image.DOFade(0f, fadeDuration).SetUpdate(true).OnComplete(() => { Image.enabled = false; });
                Image.raycastTarget = false;
            }
        }

        public void OnPointerClick(PointerEventData eventData){
            if (hideOnClick)
                onClick.Dispatch();
        }

        float GetFadeAlpha(WindowFadeMode fadeMode){
            switch (fadeMode){
                case WindowFadeMode.None:
                    return 0f;
                case WindowFadeMode.Fade:
                    return fadeAmount;
                case WindowFadeMode.Full:
                    return 1f;
            }

            return 0f;
        }
    }
}
