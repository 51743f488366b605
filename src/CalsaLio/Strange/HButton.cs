/*
 * View over a UI Button. TriggerClick runs the button's click as a press would.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Strange
{
    [RequireComponent(typeof(Button))]
    public class HButton : View
    {
        private Button myButton;

        public Button MyButton => myButton != null ? myButton : myButton = GetComponent<Button>();

        public void TriggerClick() => MyButton.onClick.Invoke();
    }
}
