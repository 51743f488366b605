/*
 * Invokes a UnityAction, with or without a value, and does nothing when the action is null.
 */
using UnityEngine.Events;

namespace CalsaLio.Utils.Extensions{
	public static class UnityActionExtensions{
		public static void Dispatch(this UnityAction action) => action?.Invoke();

		public static void Dispatch<T>(this UnityAction<T> action, T value) => action?.Invoke(value);
	}
}
