/*
 * Moves a set of enemies around a point along one OrbitPath. The constructor fixes the centre at
 * the slot's caught position, chooses a random starting phase and a speed multiplier, and spawns
 * enemies spaced by the path's enemy offsets. Update must be called every frame to advance them.
 * Killed enemies remove themselves from the list through their EnemyKilled event.
 */
using CalsaLio.Utils.MinMaxRange;
using System.Collections.Generic;
using System.Linq;
using Orbia.Configs;
using Orbia.Singletons;
using Orbia.Utils;
using UnityEngine;

namespace Orbia
{
	public class Orbit
	{
		private readonly List<Enemy> enemies = new List<Enemy>();
		private readonly MinMaxFloat globalSpeedMultiplierRange = new MinMaxFloat(0.9f, 1.1f);
		private readonly MinMaxFloat initialPercentOffsetRange = new MinMaxFloat(0f, 1f);



		private Vector2 CatchedPosition { get; set; }
		private OrbitPath OrbitPath { get; set; }
		private Transform CatchedTransform { get; set; }


		private int enemyCount;
		private readonly float globalSpeedMultiplier;
		private readonly float pathPercentOffset;



		public Orbit(Slot slot, OrbitPath path)
		{
			CatchedTransform = slot.CatchedTransform;
			OrbitPath = path;

			// The centre is cached once, so later movement of the transform is not followed.
			CatchedPosition = CatchedTransform.position;

			pathPercentOffset = initialPercentOffsetRange.GetRandomValue();

			var diffMultiplier = CommonConfig<DifficultyConfig>.Ref.GetSpeedMultiplier(slot.GalaxyIndex);
			// A random 0.9 to 1.1 factor keeps orbits of the same path and galaxy from moving in
			// step.
			globalSpeedMultiplier = globalSpeedMultiplierRange.GetRandomValue() * diffMultiplier;

			CreateEnemies();
		}



		public void ForceKillEnemies()
		{
			// Iterates a copy because a kill can raise EnemyKilled, which removes the enemy from
			// the list during the loop.
			foreach (var enemy in enemies.ToArray())
			{
				enemy.ForceKill();
			}
		}

		public void PlanetReached()
		{
			foreach (var enemy in enemies.ToArray())
			{
				enemy.PlanetReached();
			}
		}

		public void Update()
		{
			foreach (var enemy in enemies)
			{
				UpdateEnemy(enemy);
			}
		}


		public void AddEnemy(Enemy enemy)
		{
			// Every enemy starts at the orbit's shared phase, and the immediate update places it
			// before its first frame.
			enemy.PathPercent = pathPercentOffset;
			UpdateEnemy(enemy);

			enemy.EnemyKilled += () => OnEnemyKilled(enemy);

			enemies.Add(enemy);
		}


		private void UpdateEnemy(Enemy enemy)
		{
			if (enemy.IsKilled)
				return;

			var speed = OrbitPath.GetSpeedMultiplier(enemy.PathPercent) * globalSpeedMultiplier;
			// One unit of PathPercent is a full turn: at a combined speed of 1 an enemy circles
			// once per second.
			enemy.PathPercent += speed * Time.deltaTime;
			var offset = OrbitPath.GetPositionOffset(enemy.PathPercent);
			enemy.Position = CatchedPosition + offset;
		}

		private void CreateEnemies()
		{
			foreach (var enemyPathOffset in OrbitPath.CalcEnemyOffsets())
			{
				// Each offset comes from the path's group layout and is added on top of the shared
				// phase set in AddEnemy.
				CreateEnemy().PathPercent += enemyPathOffset;
			}
		}


		private Enemy CreateEnemy()
		{
			var enemy = Pool.GetInstance<Enemy>(OrbitPath._enemyPrefab);
			AddEnemy(enemy);

			enemy.gameObject.Enable();
			return enemy;
		}

		private void OnEnemyKilled(Enemy killedEnemy)
		{
			enemies.Remove(killedEnemy);
		}
	}
}
