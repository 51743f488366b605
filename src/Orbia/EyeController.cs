/*
 * Animates the player's eye. Because of ExecuteInEditMode, Update also runs in the editor, turning
 * the _eyeOpenes, _eyeX and _eyeY sliders into mask scale and pupil offset. OnEnable subscribes to
 * the parent Player's events and OnDisable unsubscribes. Reaching a planet or jumping calls Focus,
 * which restarts the idle timer. UpdateIdling stares toward the next slot and then looks forward
 * for a random pause. A coroutine blinks at random intervals, and a bounce closes the eye for a
 * random time.
 */
namespace Orbia
{
    using System.Collections;
    using Utils;
    using CalsaLio.Utils.MinMaxRange;
    using UnityEngine;

    [ExecuteInEditMode]
    public class EyeController : MonoBehaviour
    {
        #region animatorHashcodes

        private static readonly int animatorBlink = Animator.StringToHash("Blink");
        private static readonly int animatorOpened = Animator.StringToHash("Opened");
        private static readonly int animatorStaringDirection = Animator.StringToHash("StaringDirection");

        #endregion

        [SerializeField] private MinMaxFloat _blinkingRate = new MinMaxFloat(0, 5);
        [SerializeField] private MinMaxFloat _idleTimeRange = new MinMaxFloat(2, 6);
        [SerializeField] private MinMaxFloat _closeEyeRange = new MinMaxFloat(0.5f, 1);
        [SerializeField] private Vector2 _eyeOffsetRange = Vector2.one;
        [SerializeField] private Vector2 _minMaskScale = Vector2.zero;
        [SerializeField] private Vector2 _maxMaskScale = Vector2.one;
        [SerializeField] private bool isFlippin;

        [SerializeField] [Range(0,1)]
        private float _eyeOpenes;
        [SerializeField] [Range(-1,1)]
        private float _eyeX;
        [SerializeField] [Range(-1,1)]
        private float _eyeY;
        [SerializeField] private Transform _mask;
        [SerializeField] private Transform _eyePupil;

        private Animator anim;
        private Transform lookAt;
        private Quaternion normalRotation = Quaternion.identity;
        private Quaternion flippedRotation = Quaternion.Euler(0, 180, 0);
        private Transform catchedTransform;
        private Player player;
        private float lastTimeReachPlanet;
        private float idleTime;
        private ScaleShaker scaleShake;

        private void Awake()
        {
            player = GetComponentInParent<Player>();
            anim = GetComponent<Animator>();
            scaleShake = GetComponent<ScaleShaker>();
            catchedTransform = transform;

            // Combines the starting local rotation into both rotations, so flipping adds a 180°
            // turn around Y on top of the authored pose.
            normalRotation *= catchedTransform.localRotation;
            flippedRotation *= catchedTransform.localRotation;
        }

        private void OnEnable()
        {
            player.ReachedPlanet += OnReachPlanet;
            player.JumpedSlow += OnJump;
            player.JumpedFast += OnJump;
            player.Bounced += OnBounce;

            Focus();
            StartCoroutine(Blinking());
        }

        private void OnDisable()
        {
            player.ReachedPlanet -= OnReachPlanet;
            player.JumpedSlow -= OnJump;
            player.JumpedFast -= OnJump;
            player.Bounced -= OnBounce;
            StopAllCoroutines();
        }

        private void Update()
        {
            if (Application.isPlaying)
            {
                // The next slot is read only in play mode; in the editor lookAt stays null and
                // UpdateIdling returns early.
                lookAt = player.NextSlot.CatchedTransform;
            }

            _mask.localScale = Vector2.Lerp(_minMaskScale, _maxMaskScale, _eyeOpenes);
            // LerpUnclamped(0, range, t) equals range * t, so with a range of 0.1, an _eyeX of -1
            // puts the pupil at -0.1.
            _eyePupil.localPosition = new Vector2(Mathf.LerpUnclamped(0, _eyeOffsetRange.x, _eyeX), Mathf.LerpUnclamped(0, _eyeOffsetRange.y, _eyeY));
            UpdateIdling();
        }

        private void UpdateIdling()
        {
            // lastTimeReachPlanet may lie in the future during an idle pause, which makes this
            // value negative.
            var timeFromLastLookingAt = Time.time - lastTimeReachPlanet;

            if (timeFromLastLookingAt < 0 || player == null || lookAt == null)
            {
                return;
            }

            // The sign gives +1 when the next slot is to the right and -1 when it is to the left;
            // Mathf.Sign returns 1 for exactly 0.
            var direction = (int)Mathf.Sign(lookAt.transform.position.x - player.CatchedTransform.position.x);

            // When idle time runs out, the eye looks forward and the next staring period is
            // scheduled ahead. With a range of 2 to 6 at time 10, drawing 4 resumes staring at 14;
            // a new idleTime of 3 then ends the stare at 17 unless Focus runs first.
            if (timeFromLastLookingAt > idleTime)
            {
                lastTimeReachPlanet = Time.time + _idleTimeRange.GetRandomValue();
                idleTime = _idleTimeRange.GetRandomValue();
                direction = 0;
            }

            anim.SetInteger(animatorStaringDirection, direction);

            // Direction 0 keeps whatever rotation is current, so looking forward does not flip the
            // eye.
            if (isFlippin)
            {
                catchedTransform.localRotation = direction == 0
                    ? catchedTransform.localRotation
                    : direction > 0
                        ? normalRotation
                        : flippedRotation;
            }
        }

        private void OnReachPlanet()
        {
            Focus();
            
            if (scaleShake)
            {
                scaleShake.PlayShake();
            }
        }

        private void OnJump()
        {
            Focus();
        }

        private void Focus()
        {
            lastTimeReachPlanet = Time.time;
            idleTime = _idleTimeRange.GetRandomValue();
        }

        private void OnBounce()
        {
            // Each bounce starts its own coroutine; overlapping closes are possible, and the first
            // one to finish reopens the eye.
            StartCoroutine(CloseEye(_closeEyeRange.GetRandomValue()));
        }

        private IEnumerator Blinking()
        {
            while (true)
            {
                // A new random wait is drawn before every blink.
                yield return new WaitForSeconds(_blinkingRate.GetRandomValue());
                anim.SetTrigger(animatorBlink);
            }
        }

        private IEnumerator CloseEye(float duration)
        {
            anim.SetBool(animatorOpened, false);
            yield return new WaitForSeconds(duration);
            anim.SetBool(animatorOpened, true);
        }
    }
}
