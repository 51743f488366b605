/*
 * Builds and advances an endless chain of planet slots, each placed at a random offset up and to
 * the left or right of the one before it, and fills them with orbit paths loaded from Resources.
 * Awake loads and sorts the paths, Start spawns the first slots, and each MoveSlots call appends
 * one slot ahead and makes the oldest unreached slot current. CreateSlotAtEnd keeps the galaxy and
 * planet counters and chooses orbits, shields and letters. Slots ahead wait in unreachedSlots, and
 * passed ones stay in reachedSlots until a cap is exceeded.
 */
using CalsaLio.API;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.MinMaxRange;
using System.Collections.Generic;
using System.Linq;
using Orbia.Configs;
using Orbia.Singletons;
using Orbia.Utils;
using Orbia.UI;
using UnityEngine;
using UnityEngine.Events;

namespace Orbia
{
	public class MapController : MonoBehaviour
	{
		public static MapController Ref { get; private set; }


		public event UnityAction PlanetReached = () => { };


		public Slot CurrentSlot { get; private set; }
		/// <summary>
		/// Null when no slot is waiting ahead.
		/// </summary>
		public Slot NextSlot => unreachedSlots.FirstOrDefault();
		public int CurrentGalaxyPlanetCount => CommonConfig<GalaxiesConfig>.Ref.GetConfig(CurrentSlot.GalaxyIndex).PlanetCount;


		private const int INITIAL_SLOTS_TO_SPAWN = 3;


		[SerializeField]
		private Slot _normalSlotPrefab;
		[SerializeField]
		private Slot _checkpointSlotPrefab;

		[SerializeField]
		private MinMaxFloat xOffset = new MinMaxFloat(1f, 2f);
		[SerializeField]
		private MinMaxFloat yOffset = new MinMaxFloat(1f, 2f);

		[SerializeField]
		private int maxReachedSlots = INITIAL_SLOTS_TO_SPAWN;

		private readonly Dictionary<string, OrbitPath[]> customSmallOrbitFolders = new Dictionary<string, OrbitPath[]>();
		private readonly Dictionary<string, OrbitPath[]> customBigOrbitFolders = new Dictionary<string, OrbitPath[]>();
		private readonly Queue<Slot> reachedSlots = new Queue<Slot>();
		private readonly Queue<Slot> unreachedSlots = new Queue<Slot>();

		private static readonly MinMaxFloat signRandomizer = new MinMaxFloat(-1f, 1f);
		private static readonly MinMaxFloat shieldRandomizer = new MinMaxFloat(0f, 1f);
		private int galaxyIndex;
		private int planetIndex;
		private int planetsWithoutShield;
		private int shieldsInCurrentGalaxy;
		private float nextSign;
		private GameObject letterObject;



		private OrbitPath[] allOrbits;
		private OrbitPath[] allSmallOrbits;
		private OrbitPath[] allBigOrbits;


		private OrbitPath[][] orbits;
		private OrbitPath[][] smallOrbits;
		private OrbitPath[][] bigOrbits;


		private OrbitPath shieldOrbit;
		private OrbitPath[] letterOrbits;



		/// <summary>
		/// Keeps a fixed lead of spawned slots by adding one before taking one. The cap is checked
		/// before the new current slot is enqueued, so with maxReachedSlots 3 up to four reached
		/// slots stay enabled.
		/// </summary>
		public void MoveSlots()
		{
			CreateSlotAtEnd();

			if (reachedSlots.Count > maxReachedSlots)
			{
				reachedSlots.Dequeue().gameObject.Disable();
			}

			CurrentSlot = unreachedSlots.Dequeue();
			reachedSlots.Enqueue(CurrentSlot);

			PlanetReached();
		}




		private void Awake()
		{
			Ref = this;
			// Path folders are numbered by galaxy, 0 through 9.
			orbits = new OrbitPath[10][];
			smallOrbits = new OrbitPath[10][];
			bigOrbits = new OrbitPath[10][];

			var allOrbits = new List<OrbitPath>();
			var allSmallOrbits = new List<OrbitPath>();
			var allBigOrbits = new List<OrbitPath>();

			for (int i = 0; i < 10; i++)
			{
				orbits[i] = Resources.LoadAll<OrbitPath>("Paths\\" + i);

				// Folders without paths leave the small and big entries null, which
				// ChoosePathPrefabs and GetEarlierPaths handle.
				if (orbits[i] == null || orbits[i].Length == 0)
					continue;

				smallOrbits[i] = orbits[i].Where(a => !a.IsBig).ToArray();
				bigOrbits[i] = orbits[i].Where(a => a.IsBig).ToArray();

				allOrbits.AddRange(orbits[i]);
				allSmallOrbits.AddRange(smallOrbits[i]);
				allBigOrbits.AddRange(bigOrbits[i]);
			}

			foreach (var folderName in CommonConfig<GalaxiesConfig>.Ref.CustomFolderNames)
			{
				if (folderName.IsNullOrEmpty())
					continue;

				var orbits = Resources.LoadAll<OrbitPath>($"Paths\\{folderName}");
				// Dictionary.Add throws if CustomFolderNames lists the same name twice.
				customSmallOrbitFolders.Add(folderName, orbits.Where(a => !a.IsBig).ToArray());
				customBigOrbitFolders.Add(folderName, orbits.Where(a => a.IsBig).ToArray());
			}

			this.allOrbits = allOrbits.ToArray();
			this.allSmallOrbits = allSmallOrbits.ToArray();
			this.allBigOrbits = allBigOrbits.ToArray();

			shieldOrbit = Resources.Load<OrbitPath>("Shield");
			letterOrbits = Resources.LoadAll<OrbitPath>("Letters");
		}


		private void Start()
		{
			RandomizeNextSign();


			// Three slots plus the one added by MoveSlots: the first becomes current and three
			// stay ahead.
			for (int i = 0; i < INITIAL_SLOTS_TO_SPAWN; i++)
			{
				CreateSlotAtEnd();
			}

			MoveSlots();
		}



		private void CreateSlotAtEnd()
		{
			// nextSign was rolled when the previous slot was made and stored on it as
			// NextPlanetSign, so each slot knows which side its successor appears on.
			var offset = new Vector3(nextSign * xOffset.GetRandomValue(), yOffset.GetRandomValue(), 0f);

			// The very first slot sits at the origin; later slots are placed relative to the last
			// one still ahead.
			if (reachedSlots.Count == 0 && unreachedSlots.Count == 0)
				offset = Vector3.zero;

			if (unreachedSlots.Count > 0)
				offset += unreachedSlots.Last().Position;

			var config = CommonConfig<GalaxiesConfig>.Ref.GetConfig(galaxyIndex);
			// The first slot of every galaxy after galaxy 0 is a checkpoint.
			var isCheckpoint = planetIndex == 0 && galaxyIndex > 0;
			var prefab = !isCheckpoint ? _normalSlotPrefab : _checkpointSlotPrefab;

			var slot = Pool.GetInstance<Slot>(prefab);
			slot.Position = offset;
			slot.name = $"Planet ({galaxyIndex}:{planetIndex})";
			slot.GalaxyIndex = galaxyIndex;
			slot.PlanetIndex = planetIndex;
			unreachedSlots.Enqueue(slot);

			RandomizeNextSign();
			slot.NextPlanetSign = nextSign >= 0;

			slot.Enable();

			if (slot.IsCheckpoint)
			{
				slot.name += " Checkpoint";
				// Shield counting restarts with each new galaxy.
				shieldsInCurrentGalaxy = 0;

				SlotLabels.CreateLabelForSlot(slot);
			}
			else if (galaxyIndex > 0 || planetIndex > 1)
			{
				var includeEarlier = config.IncludeEarlier;
				var randomOrbit = !config.IsFixedOrder;
				// Planet indices run from 0 to PlanetCount, so only the last planet of a galaxy
				// also gets a big orbit.
				var isBigOrbit = planetIndex == config.PlanetCount;

				var orbitPrefabs = ChoosePathPrefabs(smallOrbits, galaxyIndex, allSmallOrbits, includeEarlier);

				TryConcatCustomFolder(ref orbitPrefabs, config.CustomFolder, false);
				CreateOrbit(slot, orbitPrefabs, randomOrbit);


				if (isBigOrbit)
				{
					orbitPrefabs = ChoosePathPrefabs(bigOrbits, galaxyIndex, allBigOrbits, includeEarlier);

					TryConcatCustomFolder(ref orbitPrefabs, config.CustomFolder, true);
					CreateOrbit(slot, orbitPrefabs, true);
				}
				else
				{
					// Shields and letters are not spawned while levels are being skipped.
					if (!GameController.Ref.IsSkippingLevels)
					{
						if (TrySpawnShield(slot))
						{
							planetsWithoutShield = 0;
						}
						else
						{
							planetsWithoutShield++;
							TrySpawnLetter(slot);
						}
					}
				}
			}

			planetIndex++;

			// With PlanetCount 5, indices 0 to 5 give six slots, then the index wraps to 0 and the
			// galaxy advances, or jumps to GalaxiesToSkip when skipping.
			if (planetIndex > config.PlanetCount)
			{
				planetIndex = 0;

				if (GameController.Ref.IsSkippingLevels)
					galaxyIndex = GameController.Ref.GalaxiesToSkip;
				else
					galaxyIndex++;
			}
		}


		/// <summary>
		/// Refuses while the player still holds a shield, when the galaxy's cap is reached, or
		/// before MinPlanetsWithoutShield planets have passed. Between the minimum and
		/// MaxPlanetsWithoutShield, a roll below ShieldChance is needed. From the maximum on, a
		/// shield is certain if the other checks pass. With minimum 2, maximum 5 and chance 0.3,
		/// the third planet without a shield gets one on a roll under 0.3, and the sixth always
		/// does.
		/// </summary>
		private bool TrySpawnShield(Slot slot)
		{
			var conf = CommonConfig<ShieldConfig>.Ref;

			if ((Player.Ref && Player.Ref.ShieldCount > 0)
				|| shieldsInCurrentGalaxy >= conf.MaxShieldsPerGalaxy
				|| planetsWithoutShield < conf.MinPlanetsWithoutShield
				|| (planetsWithoutShield < conf.MaxPlanetsWithoutShield && shieldRandomizer.GetRandomValue() >= conf.ShieldChance))
			{
				return false;
			}

			slot.CreateOrbit(shieldOrbit);
			shieldsInCurrentGalaxy++;
			return true;
		}

		private bool TrySpawnLetter(Slot slot)
		{
			// Only one letter exists at a time; a new one can appear once the previous object is
			// destroyed.
			if (letterObject)
				return false;

			if (!HApi.Gameplay.TryGetLetter(out letterObject, transform))
				return false;

			var orbit = slot.CreateOrbit(letterOrbits.GetRandomElement());
			orbit.AddEnemy(letterObject.GetComponent<Enemy>());

			return true;
		}

		private bool TryConcatCustomFolder(ref OrbitPath[] orbits, string folderName, bool isBig)
		{
			if (folderName.IsNullOrEmpty())
				return false;

			var folder = isBig ? customBigOrbitFolders : customSmallOrbitFolders;

			if (!folder.TryGetValue(folderName, out var folderOrbits))
				return false;

			orbits = orbits.Concat(folderOrbits).ToArray();
			return true;
		}


		/// <summary>
		/// Yields the same-size paths of every galaxy before the current one, skipping galaxies
		/// that had no paths.
		/// </summary>
		private IEnumerable<OrbitPath> GetEarlierPaths(int currentGalaxyIndex, bool isBig)
		{
			var orbs = isBig ? bigOrbits : smallOrbits;

			for (int i = 0; i < currentGalaxyIndex; i++)
			{
				if (i >= orbs.Length)
					break;

				if (orbs[i] == null)
					continue;

				foreach (var orbit in orbs[i])
				{
					yield return orbit;
				}
			}
		}
		/// <summary>
		/// Falls back to the combined list of every numbered folder when the galaxy's own folder
		/// has no paths of this size. The earlier paths' size is inferred by comparing the array
		/// reference with bigOrbits.
		/// </summary>
		private OrbitPath[] ChoosePathPrefabs(OrbitPath[][] orbitPrefabs, int index, OrbitPath[] backupPrefabs, bool includeEarlier)
		{
			if (orbitPrefabs == null
				|| index >= orbitPrefabs.Length
				|| index < 0
				|| orbitPrefabs[index] == null
				|| orbitPrefabs[index].Length == 0)
			{
				return backupPrefabs;
			}

			return !includeEarlier ? orbitPrefabs[index] : orbitPrefabs[index].Concat(GetEarlierPaths(index, orbitPrefabs == bigOrbits)).ToArray();
		}



		private static Orbit CreateOrbit(Slot slot, OrbitPath[] orbitPrefabs, bool randomOrbit)
		{
			// Fixed order cycles by planet number: planet 2 with three paths uses index 1. Small
			// orbits reach this only from planet 1 upward, so the index is never negative.
			var prefab = !randomOrbit ? orbitPrefabs[(slot.PlanetIndex - 1) % orbitPrefabs.Length] : orbitPrefabs.GetRandomElement();
			return slot.CreateOrbit(prefab);
		}
		/// <summary>
		/// Mathf.Sign returns 1 for zero, so the roll always ends as -1 or 1.
		/// </summary>
		private void RandomizeNextSign() => nextSign = Mathf.Sign(signRandomizer.GetRandomValue());
	}
}
