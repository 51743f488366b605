/*
 * Runs coroutines for code that is not a MonoBehaviour, on a hidden host object that survives scene
 * loads. The host is made on first use.
 */
using System.Collections;
using UnityEngine;

namespace CalsaLio.Utils
{
    public static class CoroutineManager
    {
        private static CoroutineHost host;

        private static CoroutineHost Host
        {
            get
            {
                if (host == null)
                {
                    GameObject hostObject = new GameObject(nameof(CoroutineManager));
                    Object.DontDestroyOnLoad(hostObject);
                    host = hostObject.AddComponent<CoroutineHost>();
                }

                return host;
            }
        }

        public static Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(routine);

        public static void StopCoroutine(Coroutine coroutine) => Host.StopCoroutine(coroutine);

        public static void StopAllCoroutines() => Host.StopAllCoroutines();

        private class CoroutineHost : MonoBehaviour
        { }
    }
}
