/*
 * Button of the continue offer. It starts hidden and shows while the continue countdown runs.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue
{
    public class ContinueButton : HButton
    {
        protected override void Awake()
        {
            base.Awake();
            SetVisible(false);
        }

        public void SetVisible(bool visible) => gameObject.SetActive(visible);
    }
}
