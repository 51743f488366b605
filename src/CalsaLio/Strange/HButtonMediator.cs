/*
 * Mediator that calls OnClick each time its view's button is clicked, while registered.
 */
namespace CalsaLio.Strange
{
    public abstract class HButtonMediator<T> : HMediator<T> where T : HButton
    {
        public override void OnRegister() => View.MyButton.onClick.AddListener(OnClick);

        public override void OnRemove() => View.MyButton.onClick.RemoveListener(OnClick);

        protected abstract void OnClick();
    }
}
