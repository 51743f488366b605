/*
 * Serializable int range drawn from min to max inclusive; the int Random.Range excludes its top,
 * hence max + 1, so 1 and 3 give 1, 2 or 3.
 */
using UnityEngine;

namespace CalsaLio.Utils.MinMaxRange{
	[System.Serializable]
	public class MinMaxInt{
		public int min;
		public int max;

		public MinMaxInt(int min, int max){
			this.min = min;
			this.max = max;
		}

		public int GetRandomValue() => Random.Range(min, max + 1);
	}
}
