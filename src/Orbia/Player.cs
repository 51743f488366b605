/*
 * Moves the player from slot to slot on touch, tracks a combo that grows with quick successive
 * jumps and decays over time, and manages a shield that holds at most one charge. A touch calls
 * TryJumpToNext, which sets goal to the next slot. FixedUpdate then eases the rigidbody toward
 * goal, and the trigger callbacks end the jump and call ReachNext when the next slot is touched.
 * ReachNext advances the map, adds score and raises events. Enemy contacts either add a shield,
 * record a near miss, bounce the player back to the current slot, or kill it. Update turns the
 * combo into ComboPercent, which drives the loop sound and the trail particles.
 */
using System;
using System.Linq;
using CalsaLio.API;
using Orbia.Configs;
using Orbia.UI;
using Orbia.Utils;
using UnityEngine;

namespace Orbia
{
    public class Player : GameBehaviour
    {
        #region Constants

        private const string SHIELD_TAG = "Shield";
        private const string LETTER_TAG = "Letter";

        /// <summary>
        /// One of these is shown at random when a jump that passed near an enemy reaches the next
        /// slot.
        /// </summary>
        private static readonly string[] closeMessages = { "Close!", "Wow!", "Almost!", "Oh...", "So close" };

        #endregion

        #region Events

        /// <summary>
        /// The events start as empty delegates, so they can be raised without a null check when
        /// nothing is subscribed.
        /// </summary>
        public event Action JumpedSlow = delegate { };
        public event Action JumpedFast = delegate { };
        public event Action ReachedPlanet = delegate { };
        public event Action Bounced = delegate { };

        #endregion

        #region Serialized Fields

        /// <summary>
        /// Combined with GameController.IsPlayerImmortal in IsImmortal; while either is set, enemy
        /// hits bounce the player back instead of killing it.
        /// </summary>
        [SerializeField]
        private bool isImmortal;
        /// <summary>
        /// Compared with the collider passed to CollidedWithEnemy; a contact on this collider only
        /// records a near miss.
        /// </summary>
        [SerializeField]
        private Collider2D _closeDetector;
        [SerializeField]
        private float _comboColorSpeed = 2f;
        /// <summary>
        /// FixedUpdate uses both values: a proportional lerp step, then a fixed-distance step, so
        /// the approach still finishes once the lerp step gets tiny near the goal.
        /// </summary>
        [SerializeField]
        private float _jumpLerpFactor = 10f;
        [SerializeField]
        private float _jumpMoveSpeed = 10f;
        [SerializeField]
        private ParticleSystem _rebornEffect;
        [SerializeField]
        private ParticleSystem _deathEffect;
        [SerializeField]
        private ParticleSystem _shieldBreakEffect;
        [SerializeField]
        private ParticleSystem _shieldParticle;
        [SerializeField]
        private ParticleSystem _comboTailParticle;

        #endregion

        #region Private Fields

        private int shieldCount;
        private int comboCount;
        private float comboDecayTimer;

        /// <summary>
        /// Full-strength trail emission rates, read in Start; Update scales them from zero up to
        /// these values by ComboPercent.
        /// </summary>
        private float comboTrailEmissionOverTime;
        private float comboTrailEmissionOverDistance;

        /// <summary>
        /// Time of the last ReachNext; a jump raises the combo only if it starts within
        /// ComboTreshold of this time.
        /// </summary>
        private float lastPlanetReachTime;
        /// <summary>
        /// Slot that FixedUpdate moves toward; it is null right after reaching a slot or dying, and
        /// FixedUpdate then fills it with CurrentSlot.
        /// </summary>
        private Slot goal;
        private Vector2 closePosition;

        private Rigidbody2D rigidbody;
        private AudioSource comboLoopSource;

        private AudioManager.SoundSetting comboLoopSettings;
        private ParticleSystem.EmissionModule comboTrailParticleEmission;
        private RotateParticlesFacingTarget rotateParticlesFacingTarget;

        #endregion

        #region Properties

        public static Player Ref { get; private set; }

        public float ComboPercent { get; private set; }

        public Transform CatchedTransform { get; private set; }

        public Vector2 Position
        {
            get => CatchedTransform.position;
            set => CatchedTransform.position = value;
        }

        public int ScoreMultiplier => ComboCount;

        public Slot CurrentSlot => MapController.CurrentSlot;

        public Slot NextSlot => MapController.NextSlot;

        /// <summary>
        /// Fraction of the current decay period that has elapsed; Update subtracts it so the combo
        /// display falls smoothly between decay steps.
        /// </summary>
        public float ComboDecayPercent => comboDecayTimer / CommonConfig<ComboConfig>.Ref.ComboDecayDuration;

        /// <summary>
        /// The effects fire only when the count crosses zero, and the stored value is clamped to
        /// 0..1. For example, picking up a second shield at 1 sets 2, neither branch runs, and 1 is
        /// stored.
        /// </summary>
        public int ShieldCount
        {
            get => shieldCount;
            private set
            {
                if (shieldCount > 0 && value <= 0)
                {
                    SetShieldParticleActive(false);
                    Effects.Ref.PlayParticleEffect(_shieldBreakEffect, CatchedTransform.position);
                }

                if (shieldCount <= 0 && value > 0)
                {
                    SetShieldParticleActive(true);
                }

                shieldCount = Mathf.Clamp(value, 0, 1);
            }
        }

        public int ComboCount
        {
            // The field starts at 0, so the first read writes 1; the combo never reads below 1.
            get => comboCount >= 1 ? comboCount : comboCount = 1;
            private set
            {
                // The value is clamped to 1..MaxCombo, and the popup shows only on an increase, so
                // ComboCount = 0 silently resets it to 1.
                value = Mathf.Clamp(value, 1, CommonConfig<ComboConfig>.Ref.MaxCombo);

                if (comboCount < value)
                {
                    Popups.ShowPopup($"x{value}", CatchedTransform.position, Popups.PopupType.Combo);
                }

                comboCount = value;
            }
        }

        private bool IsJumping { get; set; }
        private bool IsBouncing { get; set; }
        private bool WasClose { get; set; }

        private bool IsImmortal => isImmortal || GameController.IsPlayerImmortal;
        private bool WillDieOnCollision => !IsImmortal && shieldCount <= 0;
        /// <summary>
        /// Taps during a flight, or with no next slot, are ignored.
        /// </summary>
        private bool CanJump => NextSlot && !IsJumping;
        private bool IsPlaying => !GameController.IsPaused && !GameController.IsLost;

        #endregion

        protected override void Awake()
        {
            // Ref is set before base.Awake runs, so it is already set for anything that runs
            // there.
            Ref = this;

            base.Awake();
            CatchedTransform = transform;
            rigidbody = GetComponent<Rigidbody2D>();
            rotateParticlesFacingTarget = GetComponentInChildren<RotateParticlesFacingTarget>();
        }

        protected override void Start()
        {
            base.Start();
            InputManager.SubscribeToTouchBegin(OnTouchBegin);
            GameController.GameContinued += OnContinue;
            GameController.GameStarted += OnStart;

            // The emission module is a handle onto the particle system, so Update's writes to it
            // change the live emission.
            comboTrailParticleEmission = _comboTailParticle.emission;

            comboTrailEmissionOverTime = comboTrailParticleEmission.rateOverTimeMultiplier;
            comboTrailEmissionOverDistance = comboTrailParticleEmission.rateOverDistanceMultiplier;
        }

        private void RepositionAtCurrentPlanet()
        {
            CatchedTransform.position = CurrentSlot.transform.position;
        }

        private void OnStart()
        {
            // In skip mode, the first jump starts here with a shield. ReachNext then chains each
            // following jump, while OnTouchBegin ignores touches.
            if (GameController.IsSkippingLevels)
            {
                TryJumpToNext();
                ShieldCount = 1;
            }

            CreateComboLoopSound();
        }

        /// <summary>
        /// Die deactivated the player and stopped the loop sound, so continuing restores both at
        /// the current slot with one shield.
        /// </summary>
        private void OnContinue()
        {
            RepositionAtCurrentPlanet();
            gameObject.SetActive(true);
            Effects.Ref.PlayParticleEffect(_rebornEffect, CatchedTransform.position);
            AudioManager.Ref.PlaySound(AudioManager.Sound.Rebirth);
            ShieldCount = 1;
            CreateComboLoopSound();
        }

        private void OnDestroy()
        {
            StopComboLoopSound();
            InputManager.UnsubscribeToTouchBegin(OnTouchBegin);
        }

        #region Input

        private void OnTouchBegin()
        {
            if (!IsPlaying || GameController.IsSkippingLevels)
            {
                return;
            }

            TryJumpToNext();
        }

        /// <summary>
        /// The combo can rise only after the game has started; JumpedFast fires when it rose,
        /// otherwise JumpedSlow fires.
        /// </summary>
        private bool TryJumpToNext()
        {
            if (!CanJump)
            {
                return false;
            }

            goal = NextSlot;
            JumpToGoal();
            AudioManager.Ref.PlaySound(AudioManager.Sound.Jump);

            if (GameController.IsGameStarted && TryIncrementCombo())
            {
                JumpedFast();
            }
            else
            {
                JumpedSlow();
            }

            return true;
        }

        private void JumpToGoal()
        {
            IsJumping = true;
        }

        private bool TryIncrementCombo()
        {
            // For example, with a threshold of 0.5, a reach at t=10 and a jump at t=10.3, the
            // combo goes up; a jump at t=10.6 does not raise it.
            if (GameController.IsSkippingLevels ||
                Time.time - lastPlanetReachTime >= CommonConfig<ComboConfig>.Ref.ComboTreshold)
            {
                return false;
            }

            ComboCount += 1;
            AudioManager.Ref.PlaySound(AudioManager.Sound.Combo, ComboCount - 1);

            return true;
        }

        #endregion

        #region Sound

        /// <summary>
        /// If AudioManager has no free source, no loop plays, and Update skips the volume and pitch
        /// changes. Volume starts at 0 and rises with ComboPercent.
        /// </summary>
        private void CreateComboLoopSound()
        {
            comboLoopSource = AudioManager.Ref.GetEmptyAudioSource();

            if (comboLoopSource == null)
            {
                return;
            }

            comboLoopSettings = AudioManager.Ref.GetSoundSetting(AudioManager.Sound.ComboLoop);
            comboLoopSource.loop = true;
            comboLoopSource.volume = 0f;
            comboLoopSource.clip = comboLoopSettings.Clips.FirstOrDefault();
            comboLoopSource.Play();
        }

        private void StopComboLoopSound()
        {
            if (!comboLoopSource)
            {
                return;
            }

            comboLoopSource.Stop();
            comboLoopSource.loop = false;
        }

        #endregion

        private void Update()
        {
            // Decay runs only between jumps. Each full ComboDecayDuration removes
            // ComboDecayAmount, and % keeps the leftover time; for example, with a duration of 2,
            // a timer of 2.1 becomes 0.1.
            if (!IsJumping)
            {
                comboDecayTimer += Time.deltaTime;
                var decayDuration = CommonConfig<ComboConfig>.Ref.ComboDecayDuration;

                if (comboDecayTimer >= decayDuration)
                {
                    comboDecayTimer %= decayDuration;
                    ComboCount -= CommonConfig<ComboConfig>.Ref.ComboDecayAmount;
                }
            }

            // At the minimum combo the timer is held at 0, so the display target is exactly 0 and
            // not negative.
            if (ComboCount <= 1)
            {
                comboDecayTimer = 0f;
            }

            rotateParticlesFacingTarget.Target = NextSlot.CatchedTransform;

            // The target maps the combo to 0..1. For example, with MaxCombo 5, combo 3 and half a
            // decay period elapsed, (3-0.5-1)/4 = 0.375. MoveTowards limits the change to
            // _comboColorSpeed per second.
            ComboPercent = Mathf.MoveTowards(ComboPercent,
                (comboCount - ComboDecayPercent - 1f) / (CommonConfig<ComboConfig>.Ref.MaxCombo - 1),
                _comboColorSpeed * Time.deltaTime);

            if (comboLoopSource)
            {
                comboLoopSource.volume = Mathf.Lerp(comboLoopSettings.VolumeRange.min,
                    comboLoopSettings.VolumeRange.max, ComboPercent);

                comboLoopSource.pitch = Mathf.Lerp(comboLoopSettings.PitchRange.min, comboLoopSettings.PitchRange.max,
                    ComboPercent);
            }

            comboTrailParticleEmission.rateOverDistanceMultiplier =
                Mathf.Lerp(0f, comboTrailEmissionOverDistance, ComboPercent);
            comboTrailParticleEmission.rateOverTimeMultiplier =
                Mathf.Lerp(0f, comboTrailEmissionOverTime, ComboPercent);
        }

        private void FixedUpdate()
        {
            if (!IsPlaying)
            {
                return;
            }

            // For example, 10 units away with a factor of 10 and a step of 0.02, the lerp covers 2
            // units, and MoveTowards then adds up to _jumpMoveSpeed*0.02 more.
            if (goal)
            {
                var destination = Vector3.Lerp(CatchedTransform.position, goal.Position,
                    _jumpLerpFactor * Time.deltaTime);

                destination = Vector3.MoveTowards(destination, goal.Position, _jumpMoveSpeed * Time.deltaTime);

                rigidbody.position = destination;
            }
            else
            {
                // With no goal, the current slot is targeted, so the player follows it if the slot
                // moves.
                goal = CurrentSlot;
            }
        }

        /// <summary>
        /// Stay is routed to the same handler, so an arrival still registers when the player
        /// already overlaps a slot as goal changes.
        /// </summary>
        private void OnTriggerStay2D(Collider2D other) => OnTriggerEnter2D(other);

        private void OnTriggerEnter2D(Collider2D other)
        {
            var slot = other.GetComponent<Slot>();

            if (slot == null)
            {
                return;
            }

            // Only the targeted slot ends the jump, but touching the next slot always calls
            // ReachNext. WasClose is cleared after ReachNext has read it.
            if (goal == slot)
            {
                IsJumping = false;
                IsBouncing = false;
            }

            if (NextSlot == slot)
            {
                ReachNext();
            }

            WasClose = false;
        }

        public void CollidedWithEnemy(Collider2D collider, Enemy enemy)
        {
            // Shield pickups are handled whatever the jump state.
            if (enemy.CompareTag(SHIELD_TAG))
            {
                ShieldCount += 1;
                AudioManager.Ref.PlaySound(AudioManager.Sound.ShieldOn);
                enemy.CollideWithPlayer();

                return;
            }

            // Enemies matter only while jumping, not while bouncing back, and not in skip mode.
            if (!IsJumping || IsBouncing || GameController.IsSkippingLevels)
            {
                return;
            }

            // The enemy position is kept as the spot for the near-miss popup.
            if (collider == _closeDetector)
            {
                WasClose = true;
                closePosition = enemy.Position;

                return;
            }

            // little over-offset helps to stop death-new-death-new-death overlays
            enemy.Position += (enemy.Position - Position).normalized * 0.1f;

            enemy.CollideWithPlayer();

            if (WillDieOnCollision)
            {
                Die();
            }
            else
            {
                BounceBack();
            }

            // After a hit, the combo returns to 1, and the reach time moves 100 s back so the next
            // jump cannot count as fast.
            ComboCount = 0;
            lastPlanetReachTime -= 100f;
        }

        /// <summary>
        /// ShieldCount is already 0 on this path, so setting it plays no break effect.
        /// </summary>
        private void Die()
        {
            StopComboLoopSound();
            Effects.Ref.PlayParticleEffect(_deathEffect, CatchedTransform.position);

            goal = null;
            gameObject.SetActive(false);
            ShieldCount = 0;
            ComboCount = 1;
            AudioManager.Ref.PlaySound(AudioManager.Sound.Death);
            GameController.LoseGame();
        }

        /// <summary>
        /// Spending the shield plays the break effect through the setter. IsBouncing then blocks
        /// further enemy hits until the current slot's trigger clears both flags.
        /// </summary>
        private void BounceBack()
        {
            goal = CurrentSlot;
            ShieldCount -= 1;
            AudioManager.Ref.PlaySound(AudioManager.Sound.ShieldOff);
            JumpToGoal();
            IsBouncing = true;
            Bounced();
        }

        /// <summary>
        /// MapController.MoveSlots runs before the score and checkpoint checks, which read
        /// CurrentSlot after the move. For example, ScoreGain 3 with combo 4 adds 12.
        /// </summary>
        private void ReachNext()
        {
            lastPlanetReachTime = Time.time;
            comboDecayTimer = 0f;
            NextSlot.PlayParticles();
            NextSlot.PlanetReached();

            goal = null;
            MapController.MoveSlots();

            int scoreGain = CurrentSlot.ScoreGain * ScoreMultiplier;

            if (WasClose)
            {
                Popups.ShowPopup(closeMessages.GetRandomElement(), closePosition, Popups.PopupType.Close);
                AudioManager.Ref.PlaySound(AudioManager.Sound.Close);
            }

            if (CurrentSlot.IsCheckpoint)
            {
                GameController.GalaxyReached();
            }
            else
            {
                GameController.PlanetReached();
            }

            GameController.IncrementScore(scoreGain);
            ReachedPlanet();

            if (GameController.IsSkippingLevels)
            {
                TryJumpToNext();
            }
        }

        private void SetShieldParticleActive(bool active)
        {
            if (active)
            {
                _shieldParticle.Play();
            }
            else
            {
                _shieldParticle.Stop();
            }
        }
    }
}
