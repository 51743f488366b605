/*
 * Places galaxy-number labels at slots, creating up to _labelCountLimit labels and then reusing
 * them oldest first. The label goes to the slot's position, shows its galaxy number, and is
 * mirrored on X according to the slot's NextPlanetSign.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Orbia.UI
{
    public class SlotLabels : MonoBehaviour
    {
        [SerializeField] GameObject _labelPrefab;
        /// <summary>
        /// Most labels ever created; with 2, the third request reuses the first label.
        /// </summary>
        [SerializeField] int _labelCountLimit = 2;

        private readonly Queue<Text> labels = new Queue<Text>();

        static SlotLabels Ref { get; set; }

        /// <summary>
        /// Needs an instance to have run Awake, since it goes through Ref.
        /// </summary>
        public static Text CreateLabelForSlot(Slot slot)
        {
            return Ref.ShowLabelForSlot(slot, slot.NextPlanetSign);
        }

        void Awake()
        {
            Ref = this;
        }

        Text ShowLabelForSlot(Slot slot, bool positive)
        {
            var label = CreateOrGetLabel();

            // Moves the Text's parent, so the whole label instance sits on the slot.
            label.transform.parent.position = slot.transform.position;
            // Concatenating with an empty string turns the galaxy number into text.
            label.text = string.Empty + slot.GalaxyNumber;
            // The Text and its parent get the same sign, so the parent is mirrored while the
            // Text's own flip cancels it and the digits stay readable.
            SetXScaleSign(label.transform, positive);
            SetXScaleSign(label.transform.parent, positive);

            return label;
        }

        Text CreateOrGetLabel()
        {
            // Below the limit a new label is made, otherwise one is reused.
            return labels.Count < _labelCountLimit ? CreateLabel() : GetLabel();
        }

        Text CreateLabel()
        {
            var label = Instantiate(_labelPrefab, transform).GetComponentInChildren<Text>();
            labels.Enqueue(label);
            return label;
        }

        Text GetLabel()
        {
            // Dequeue then Enqueue rotates the queue: with limit 2 and labels A and B created,
            // later calls return A, B, A and so on.
            var label = labels.Dequeue();
            labels.Enqueue(label);
            return label;
        }

        void SetXScaleSign(Transform t, bool positive)
        {
            var scale = t.localScale;
            // Only the sign changes: -2 with positive true becomes 2.
            scale.x = Mathf.Abs(scale.x) * (positive ? 1 : -1);
            t.localScale = scale;
        }
    }
}
