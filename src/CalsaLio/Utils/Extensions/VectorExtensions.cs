/*
 * Copies a Vector3 with only the given components replaced, e.g. v.Modify(y: 0) keeps x and z.
 */
using UnityEngine;

namespace CalsaLio.Utils.Extensions{
	public static class VectorExtensions{
		public static Vector3 Modify(this Vector3 vector, float? x = null, float? y = null, float? z = null) =>
			new Vector3(x ?? vector.x, y ?? vector.y, z ?? vector.z);
	}
}
