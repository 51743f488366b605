/*
 * View over a UI Text.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Strange
{
    [RequireComponent(typeof(Text))]
    public class HText : View
    {
        /// <summary>
        /// Fetches the Text again on every call; RequireComponent keeps one on the same object.
        /// </summary>
        public void SetText(string text) => GetComponent<Text>().text = text;
    }
}
