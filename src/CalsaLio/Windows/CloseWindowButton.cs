/*
 * On click, hides and destroys the nearest Window on this GameObject or its parents, and logs a
 * warning if there is none.
 */
using CalsaLio.Strange;

namespace CalsaLio.Windows{
    public class CloseWindowButton : HButton{
    }

    public class CloseWindowButtonMediator : HButtonMediator<HButton>{
        [Inject] IWindowModel window;

        protected override void OnClick(){
            Window parentWindow = GetParentWindow();
            if (parentWindow != null)
                window.Hide(parentWindow, true);
            else
                UnityEngine.Debug.LogWarningFormat(this, "Cant find parent window");
        }

        Window GetParentWindow(){
            return GetComponentInParent<Window>();
        }
    }
}
