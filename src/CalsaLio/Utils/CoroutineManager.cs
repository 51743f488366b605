/*
 * Runs coroutines for code that is not a MonoBehaviour, on one hidden host object that is created
 * on first use and kept across scene loads.
 */
using System.Collections;
using UnityEngine;

namespace CalsaLio.Utils{
	public static class CoroutineManager{
		static CoroutineHost host;

		static CoroutineHost Host{
			get{
				// Unity's overloaded null check, so a host destroyed along with its object is also
				// built again.
				if (host == null){
					GameObject hostObject = new GameObject(nameof(CoroutineManager));
					Object.DontDestroyOnLoad(hostObject);
					host = hostObject.AddComponent<CoroutineHost>();
				}

				return host;
			}
		}

		public static Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(routine);

		public static void StopCoroutine(Coroutine coroutine) => Host.StopCoroutine(coroutine);

		class CoroutineHost : MonoBehaviour{
		}
	}
}
