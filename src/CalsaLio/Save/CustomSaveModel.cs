/*
 * Saves each type's object as JSON in PlayerPrefs under a key of its own; a type never saved reads as
 * a new object.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Save
{
    [UsedImplicitly]
    public class CustomSaveModel : ICustomSaveModel
    {
        private const string CUSTOM_SAVE_PREF = "CalsaLio.Save.";

        public T GetCustom<T>() where T : new()
        {
            string json = PlayerPrefs.GetString(CUSTOM_SAVE_PREF + typeof(T).FullName);

            return string.IsNullOrEmpty(json) ? new T() : JsonUtility.FromJson<T>(json);
        }

        public void SetCustom<T>(T save) => PlayerPrefs.SetString(CUSTOM_SAVE_PREF + typeof(T).FullName, JsonUtility.ToJson(save));
    }
}
