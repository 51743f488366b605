/*
 * Shows short animated text popups through a static entry point backed by the instance that last
 * ran Awake. ShowPopup takes a Text from the pool or instantiates one, places it, sets its text,
 * looks up the animation settings whose name matches the popup type, and starts a coroutine on the
 * instance. The coroutine shifts the popup by the setting's offset, animates scale, colour and
 * position for the setting's duration, then disables the popup and returns it to the pool for
 * reuse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Orbia.UI
{
    public class Popups : MonoBehaviour
    {
        [SerializeField] GameObject _popupPrefab;
        [SerializeField] PopupSetting[] _settings;

        /// <summary>
        /// Pool of finished popups; each is disabled before it is enqueued.
        /// </summary>
        private readonly Queue<Text> popups = new Queue<Text>();
        /// <summary>
        /// Settings keyed by name, looked up with PopupType.ToString().
        /// </summary>
        private readonly Dictionary<string, PopupSetting> settingLibrary = new Dictionary<string, PopupSetting>();


        /// <summary>
        /// Set in Awake; ShowPopup needs an instance to have run Awake first.
        /// </summary>
        static Popups Ref { get; set; }

        public static Text ShowPopup(string text, Vector2 position, PopupType popupType = PopupType.None)
        {
            Text popup = Ref.CreateOrGetPopup();
            popup.transform.position = position;
            popup.text = text;
            // Throws KeyNotFoundException if no setting is named after the popup type.
            PopupSetting setting = Ref.settingLibrary[popupType.ToString()];
            Ref.StartCoroutine(Ref.AnimatePopup(popup, setting));
            return popup;
        }

        void Awake()
        {
            Ref = this;

            foreach (var setting in _settings)
            {
                // Dictionary.Add throws on a duplicate key, so each setting name must be unique.
                settingLibrary.Add(setting.Name, setting);
            }
        }

        Text CreateOrGetPopup()
        {
            // The pool is tried first; a new popup is made only when it is empty.
            Text popup = GetPopup();

            if (popup)
            {
                return popup;
            }

            return CreatePopup();
        }

        Text CreatePopup()
        {
            // New popups are parented under this object; the Text may sit on a child of the prefab
            // root.
            return Instantiate(_popupPrefab, transform).GetComponentInChildren<Text>();
        }

        Text GetPopup()
        {
            if (popups.Count <= 0)
            {
                return null;
            }

            return popups.Dequeue();
        }

        IEnumerator AnimatePopup(Text popup, PopupSetting setting)
        {
            Transform t = popup.transform;
            t.gameObject.SetActive(true);

            // The offset is applied once, in world space, before the animation starts.
            t.position += (Vector3) setting.Offset;

            float time = 0;
            var baseScale = t.localScale;
            // Progress runs from 0 to 1 over Duration in scaled time: with Duration 1 and 0.25 s
            // elapsed, both curves are sampled at 0.25. The last frame can sample slightly past 1.
            while (time < setting.Duration)
            {
                var deltaTime = Time.deltaTime;
                time += deltaTime;
                var progress = time / setting.Duration;

                t.localScale = baseScale * setting.ScaleAnimation.Evaluate(progress);
                popup.color = setting.ColorAnimation.Evaluate(progress);
                // Velocity is in local units per second.
                t.localPosition += setting.Velocity * deltaTime;

                yield return null;
            }

            // Scale is restored so a reused popup starts from its base scale; position and text
            // are set again by ShowPopup, and colour by the next animation.
            t.localScale = baseScale;
            t.gameObject.SetActive(false);

            popups.Enqueue(popup);
        }

        [Serializable]
        private class PopupSetting
        {
            public Gradient ColorAnimation = new Gradient();
            public float Duration = 1f;
            /// <summary>
            /// Default name matches PopupType.None, the type ShowPopup uses when given none.
            /// </summary>
            public string Name = PopupType.None.ToString();
            public Vector2 Offset = Vector3.zero;
            public AnimationCurve ScaleAnimation = new AnimationCurve();
            public Vector3 Velocity = Vector3.zero;
        }

        public enum PopupType
        {
            None,
            Score,
            Combo,
            Close,
            HighScore,
            AverageScore
        }
    }
}
