/*
 * Passes optional per-axis values to the Vector3 Modify extension and writes the result back to
 * the world or local position.
 */
using CalsaLio.Utils.Extensions;
using UnityEngine;

namespace Orbia.Utils
{
    public static class TransformExtensions
    {
        public static void ModifyPosition(this Transform transform, float? x = null, float? y = null, float? z = null)
        {
            transform.position = transform.position.Modify(x, y, z);
        }

        public static void ModifyLocalPosition(this Transform transform, float? x = null, float? y = null, float? z = null)
        {
            transform.localPosition = transform.localPosition.Modify(x, y, z);
        }
    }
}
