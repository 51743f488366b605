/*
 * A skip button, reachable through a static Ref, that hides itself in Awake and is shown with a
 * galaxy count. Show stores the count, resets scale, activates the object, writes the count into
 * the label, and raises OnShow; Click raises OnClick.
 */
using System.Text.RegularExpressions;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Orbia.UI
{
    public class SkipGalaxiesButton : HButton
    {
        public static SkipGalaxiesButton Ref { get; private set; }

        /// <summary>
        /// Label whose digit runs are replaced with the count on each Show.
        /// </summary>
        [SerializeField] Text amountField;

        public int Amount { get; private set; }
        public event UnityAction<int> OnShow;
        public event UnityAction OnClick;


        protected override void Awake()
        {
            base.Awake();
            Ref = this;
            // Starts hidden right after registering Ref.
            Hide();
        }

        public void Show(int galaxiesAmount)
        {
            Amount = galaxiesAmount;
            transform.localScale = Vector3.one;

            gameObject.SetActive(true);
            // Every run of digits in the current text is replaced, so the wording stays the same
            // across calls: "Skip 3 galaxies" with 5 becomes "Skip 5 galaxies". Text without
            // digits is left unchanged.
            amountField.text = Regex.Replace(amountField.text, @"\d+", galaxiesAmount.ToString());

            OnShow.Dispatch(galaxiesAmount);
        }

        public void Click()
        {
            OnClick.Dispatch();
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
