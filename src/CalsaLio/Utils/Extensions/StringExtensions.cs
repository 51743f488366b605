/*
 * Lets string.IsNullOrEmpty be called on the string itself, even on a null one.
 */
namespace CalsaLio.Utils.Extensions{
	public static class StringExtensions{
		public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);
	}
}
