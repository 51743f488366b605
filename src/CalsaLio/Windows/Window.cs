/*
 * Base class for windows. The window model calls AnimateShow and AnimateHide. Each builds the
 * animation from the overridable GetAnimation on first use, runs it and calls the OnShow or OnHide
 * hook. It then raises the matching event and returns the animation length, which the model waits
 * out before destroying or disabling the window. OnWindowStart is raised separately, from Unity's
 * Start. The three public fields are read by the backdrop for whichever window is on top.
 */
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;
using strange.extensions.mediation.impl;

namespace CalsaLio.Windows{
    [RequireComponent(typeof(CanvasGroup))]
    public class Window : View{
        public bool blockInput = true;
        public WindowFadeMode fadeMode = WindowFadeMode.Fade;
        public bool hideOnFadeClick;

        public CanvasGroup CanvasGroup{
            get
            {
                if (canvasGroup != null)
                    return canvasGroup;

                return canvasGroup = GetComponent<CanvasGroup>();
            }
        }

        UnityAction onWindowShow;

        public event UnityAction OnWindowShow{
            add{ onWindowShow += value; }
            remove{ onWindowShow -= value; }
        }

        UnityAction onWindowStart;

        public event UnityAction OnWindowStart{
            add{ onWindowStart += value; }
            remove{ onWindowStart -= value; }
        }

        UnityAction onWindowHide;

        public event UnityAction OnWindowHide{
            add{ onWindowHide += value; }
            remove{ onWindowHide -= value; }
        }

        IWindowAnimation animation;
        CanvasGroup canvasGroup;
        bool initialized;

        protected override void Start(){
            base.Start();
            onWindowStart.Dispatch();
        }

        internal float AnimateShow(){
            TryInitialize();
            float animationTime = animation.Show();
            OnShow();
            onWindowShow.Dispatch();
            return animationTime;
        }

        internal float AnimateHide(){
            TryInitialize();
            float animationTime = animation.Hide();
            OnHide();
            onWindowHide.Dispatch();
            return animationTime;
        }

        protected virtual IWindowAnimation GetAnimation(){
            return new DefaultWindowAnimation(GetComponent<RectTransform>(), CanvasGroup);
        }

        protected virtual void OnShow(){
        }

        protected virtual void OnHide(){
        }

        /// <summary>
        /// Deferred to the first animation call, so DefaultWindowAnimation reads the
        /// RectTransform's parent after the window has been placed under the windows parent.
        /// </summary>
        void TryInitialize(){
            if (!initialized){
                animation = GetAnimation();
                initialized = true;
            }
        }
    }
}
