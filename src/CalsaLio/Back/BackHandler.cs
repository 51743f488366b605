/*
 * Lets a UI button react to the hardware back key. Each enabled handler registers itself with
 * BackManager, which uses Compare to pick the top-most handler on a press.
 */
using CalsaLio.Strange;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI.Extensions;

namespace CalsaLio.Back
{
    [RequireComponent(typeof(HButton))]
    public class BackHandler : View
    {
        /// <summary>
        /// Pressing back behaves exactly like clicking the required HButton.
        /// </summary>
        public void Back() => GetComponent<HButton>().TriggerClick();

        private void OnEnable() => BackManager.RegisterHandler(this);

        private void OnDisable() => BackManager.RemoveHandler(this);

        private int GetRelativeDepth() => GetComponent<CanvasRenderer>().relativeDepth;

        private Canvas GetParentCanvas() => GetComponent<RectTransform>().GetParentCanvas();

        /// <summary>
        /// Sorts in descending order: the higher canvas renderOrder comes first, and on a tie the
        /// higher relativeDepth comes first. Example: renderOrder 3 against 1 gives 1 - 3 = -2, so
        /// h1 goes first.
        /// </summary>
        public static int Compare(BackHandler h1, BackHandler h2)
        {
            Canvas canvas1 = h1.GetParentCanvas();
            Canvas canvas2 = h2.GetParentCanvas();

            if (canvas1.renderOrder != canvas2.renderOrder)
                return canvas2.renderOrder - canvas1.renderOrder;

            return h2.GetRelativeDepth() - h1.GetRelativeDepth();
        }
    }
}
