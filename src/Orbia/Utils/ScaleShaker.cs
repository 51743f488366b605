/*
 * Plays a DOTween scale shake repeated counts times, and puts back the scale captured in Awake
 * when the shake is stopped, restarted or the object is disabled.
 */
using DG.Tweening;
using UnityEngine;

namespace Orbia.Utils
{
    public class ScaleShaker : MonoBehaviour
    {
        [SerializeField] private Vector3 value;
        [SerializeField] private float duration;
        [SerializeField, Range(1f, 10f)] private int counts = 1;
        private Sequence sequence;
        private Vector3 scale;

        void Awake()
        {
            scale = transform.localScale;
        }
        
        public void PlayShake()
        {
            // Stopping first restores the base scale, so a new shake starts from it and not from a
            // shaken scale.
            StopShake();

            sequence = DOTween.Sequence();
            sequence.Append(transform.DOShakeScale(duration, value).SetLoops(counts));
            sequence.Play();
        }

        public void StopShake()
        {
            if (sequence == null)
            {
                return;
            }

            sequence.Kill();
            sequence = null;
            // Kill leaves the scale wherever the shake was, so the Awake scale is written back.
            transform.localScale = scale;
        }

        void OnDisable()
        {
            StopShake();
        }
    }
}
