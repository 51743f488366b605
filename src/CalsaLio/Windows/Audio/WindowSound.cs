/*
 * A view that sits on a Window, and a mediator that plays the open-window sound when that window's
 * Start runs and the close-window sound when it begins hiding.
 */
using CalsaLio.Audio.API;
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Windows.Audio{
    [RequireComponent(typeof(Window))]
    public class  WindowSound : strange.extensions.mediation.impl.View{
        Window window;
        public Window TargetWindow{
            get
            {
                // Caches the Window on first access; RequireComponent keeps one on the same
                // GameObject.
                if (window != null)
                    return window;

                return window = GetComponent<Window>();
            }
        }
    }

    public class WindowSoundMediator : HMediator<WindowSound>{
        [Inject] IAudioPlayerModel audioPlayer;

        public override void OnRegister(){
            base.OnRegister();
            View.TargetWindow.OnWindowStart += OnWindowStart;
            View.TargetWindow.OnWindowHide += OnWindowHide;
        }

        void OnWindowStart(){
            audioPlayer.PlaySfx(SfxType.OpenWindow);
        }

        void OnWindowHide(){
            audioPlayer.PlaySfx(SfxType.CloseWindow);
        }

    }
}
