/*
 * Loops the object's scale along the curve relative to its Awake scale, repeating every maxTime
 * seconds, the time of the curve's last key.
 */
using UnityEngine;

namespace Orbia.Utils
{
    public class ScalingBehaviour : MonoBehaviour
    {
        [SerializeField] AnimationCurve _scalingCurve = new AnimationCurve();

        Vector3 initialScale;
        float maxTime;

        Transform CatchedTransform { get; set; }

        void Awake()
        {
            CatchedTransform = transform;
            initialScale = CatchedTransform.localScale;
            // The curve needs at least one key.
            maxTime = _scalingCurve.keys[_scalingCurve.length - 1].time;
        }

        void Update()
        {
            // With the last key at 2 s and Time.time 5, the curve is sampled at 1.
            CatchedTransform.localScale = initialScale * _scalingCurve.Evaluate(Time.time % maxTime);
        }
    }
}
