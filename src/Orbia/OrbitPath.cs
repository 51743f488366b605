/*
 * Defines an orbit shape as an asset: a circle whose radius pulses over time and wobbles with a
 * sine wave along the path, together with speed along the path and the spacing of enemy groups.
 * Orbit asks it for the speed and position offset at a path percent, where 1 is one full turn, and
 * for the starting offsets of its enemies.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Orbia
{
	[CreateAssetMenu]
	public class OrbitPath : ScriptableObject
	{
		/// <summary>
		/// The check is case-sensitive and matches "Big" anywhere in the asset name.
		/// </summary>
		public bool IsBig => name.Contains(BIG_ORBIT_NAME_PATTERN);


		[SerializeField]
		public Enemy _enemyPrefab;

		[SerializeField]
		private float _radius = 1f;
		[SerializeField]
		private float _speed = 1f;
		[SerializeField]
		private float _pathOffset = 0f;
		[SerializeField]
		private float _enemyDistance = 0.05f;

		[SerializeField]
		private float _sinWidth = 1f;
		[SerializeField]
		private float _sinOffset = 0f;
		[SerializeField]
		private int _sinLength = 1;

		[SerializeField]
		private AnimationCurve _speedCurve = AnimationCurve.Constant(0f, 1f, 1f);
		[SerializeField]
		private AnimationCurve _radiusCurve = AnimationCurve.Constant(0f, 1f, 1f);
		[SerializeField]
		private int[] _enemyGroups = new int[] { 1 };



		private const string BIG_ORBIT_NAME_PATTERN = "Big";



		public float GetSpeedMultiplier(float pathPercent)
		{
			return _speedCurve.Evaluate(pathPercent) * _speed;
		}

		public Vector2 GetPositionOffset(float pathPercent)
		{
			pathPercent += _pathOffset;

			// A percent of 0.25 rotates the up vector by 90 degrees about the z axis.
			var orbitOffset = (Vector2)(Quaternion.AngleAxis(pathPercent * 360f, Vector3.forward) * Vector3.up);

			// _sinLength sets how many wobbles one turn contains.
			var sinOffsetValue = Mathf.Sin(2 * Mathf.PI * _sinLength * pathPercent - _sinOffset);
			var radius = CalcRadius() + sinOffsetValue * _sinWidth;

			return orbitOffset * radius;
		}


		public float[] CalcEnemyOffsets()
		{
			return EnumerateEnemies().ToArray();
		}




		private float CalcRadius()
		{
			// Outside play mode the milliseconds of the wall clock stand in for game time.
			var time = Application.isPlaying ? Time.time : System.DateTime.Now.Millisecond / 1000f;
			// The curve is read over a one-second cycle, so every orbit pulses in step.
			var evaluateTime = time % 1f;
			return _radiusCurve.Evaluate(evaluateTime) * _radius;
		}

		/// <summary>
		/// Spreads groups evenly around the path and enemies within a group. With groups {3, 1} and
		/// distance 0.05, the centres are 0 and 0.5, and the offsets are -0.05, 0, 0.05 and 0.5.
		/// </summary>
		private IEnumerable<float> EnumerateEnemies()
		{
			var groups = _enemyGroups.Length;

			for (int i = 0; i < groups; i++)
			{
				var groupCenter = CalcGroupCenter(i, groups);

				foreach (var group in EnumerateGroups(groupCenter, _enemyGroups[i]))
				{
					yield return group;
				}
			}
		}

		private IEnumerable<float> EnumerateGroups(float pathOffset, int enemies)
		{
			// Centres the group on its path offset.
			var width = (enemies - 1) * _enemyDistance;
			pathOffset -= width / 2f;

			for (int i = 0; i < enemies; i++)
			{
				yield return pathOffset + i * _enemyDistance;
			}
		}


		private float CalcGroupCenter(int groupIndex, int groupCount)
		{
			return (float)groupIndex / groupCount;
		}
	}
}
