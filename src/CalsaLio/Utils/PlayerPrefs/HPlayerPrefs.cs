/*
 * Saves bools in PlayerPrefs as ints, 1 for true and 0 for false; any nonzero saved int reads back
 * as true.
 */
namespace CalsaLio.Utils.PlayerPrefs{
	public static class HPlayerPrefs{
		public static bool GetBool(string key, bool defaultValue = false) =>
			UnityEngine.PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;

		public static void SetBool(string key, bool value) => UnityEngine.PlayerPrefs.SetInt(key, value ? 1 : 0);
	}
}
