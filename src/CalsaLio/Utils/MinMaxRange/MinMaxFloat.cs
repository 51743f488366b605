/*
 * Serializable float range; GetRandomValue draws from min to max, both included by Unity's float
 * Random.Range.
 */
using UnityEngine;

namespace CalsaLio.Utils.MinMaxRange{
	[System.Serializable]
	public class MinMaxFloat{
		public float min;
		public float max;

		public MinMaxFloat(float min, float max){
			this.min = min;
			this.max = max;
		}

		public float GetRandomValue() => Random.Range(min, max);
	}
}
