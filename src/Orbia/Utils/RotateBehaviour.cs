/*
 * Spins the object around Z by _rotateSpeed degrees per second; inside FixedUpdate, Time.deltaTime
 * is the fixed step.
 */
using UnityEngine;

namespace Orbia.Utils
{
    public class RotateBehaviour : MonoBehaviour
    {
        [SerializeField] float _rotateSpeed;

        void FixedUpdate()
        {
            transform.Rotate(0, 0, _rotateSpeed * Time.deltaTime);
        }
    }
}
