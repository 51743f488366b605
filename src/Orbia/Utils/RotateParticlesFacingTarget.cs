/*
 * Each frame, sets the particle system's start rotation so new particles face the Target, plus an
 * offset in degrees; with no Target nothing changes.
 */
using UnityEngine;

namespace Orbia.Utils
{
    public class RotateParticlesFacingTarget : MonoBehaviour
    {
        [SerializeField] float _offset;

        private ParticleSystem ps;

        public Transform Target { get; set; }

        private Transform CatchedTransform { get; set; }

        void Awake()
        {
            ps = GetComponent<ParticleSystem>();
            CatchedTransform = transform;
        }

        void Update()
        {
            if (!Target)
            {
                return;
            }

            var main = ps.main;
            var minMax = main.startRotation;
            // The direction is cut to 2D. SignedAngle is negated, offset, and converted to
            // radians: a target to the right gives -90, so with offset 0 the result is 90 degrees,
            // about 1.571.
            minMax.constant = (_offset + -Vector2.SignedAngle(Vector2.up,
                                   Target.position - CatchedTransform.position)) * Mathf.Deg2Rad;

            main.startRotation = minMax;
        }
    }
}
