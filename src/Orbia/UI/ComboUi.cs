/*
 * Shows the player's combo as "x" plus the count, pulses a transform's scale when the combo grows,
 * fills a progress image by the remaining combo time, and fades all child graphics in or out.
 * Update polls the player and game state each frame: UpdateComboText compares against the stored
 * count, restarts the scale curve only on an increase, and stores the new count. Visibility is
 * tracked in isVisible and changed only when ShouldBeVisible differs, so each fade starts once per
 * change.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Orbia.UI
{
    public class ComboUi : MonoBehaviour
    {
        [SerializeField] Image _progresImage;
        [SerializeField] AnimationCurve _animationCurve = new AnimationCurve();
        [SerializeField] Transform _transformToScale;

        [SerializeField] float _colorSpeed = 1f;

        /// <summary>
        /// Every MaskableGraphic on this object and its children; all are faded together.
        /// </summary>
        MaskableGraphic[] graphics;

        /// <summary>
        /// Count seen on the previous change; compared each frame to detect increases and drops.
        /// </summary>
        private int lastComboCount;
        /// <summary>
        /// Time.time of the last increase; the scale curve is sampled from this moment. Before any
        /// increase it is 0, so the curve gets plain Time.time.
        /// </summary>
        private float lastTimeAnimated;
        private Text text;
        /// <summary>
        /// Visibility last applied, so a fade starts only when the wanted state changes.
        /// </summary>
        private bool isVisible;

        static int ComboCount
        {
            get { return Player.Ref.ComboCount; }
        }

        static bool ShouldBeVisible
        {
            // Visible only while the game is not paused and the combo is 2 or more.
            get { return !GameController.Ref.IsPaused && ComboCount > 1; }
        }

        void Awake()
        {
            graphics = GetComponentsInChildren<MaskableGraphic>();
            text = GetComponentInChildren<Text>();
        }

        void Start()
        {
            StoreLastComboCount();
            // Starts hidden at once; isVisible is already false, matching this.
            SetUiVisible(false, true);
        }

        void Update()
        {
            UpdateComboText();

            // Curve input is seconds since the last increase, so each increase replays the curve
            // from its start.
            _transformToScale.localScale = Vector3.one * _animationCurve.Evaluate(Time.time - lastTimeAnimated);
            // Fill is the complement of decay: decay 0.25 gives fill 0.75.
            _progresImage.fillAmount = 1 - Player.Ref.ComboDecayPercent;

            if (isVisible != ShouldBeVisible)
            {
                // Assigns isVisible and fades toward the new state in one step.
                SetUiVisible(isVisible = ShouldBeVisible, false);
            }
        }

        void UpdateComboText()
        {
            if (lastComboCount == ComboCount)
            {
                return;
            }

            text.text = "x" + ComboCount;

            // Only a rise restarts the scale pulse; a drop just updates the text.
            if (lastComboCount < ComboCount)
            {
                AnimateScaling();
            }

            StoreLastComboCount();
        }

        void AnimateScaling()
        {
            lastTimeAnimated = Time.time;
        }

        void StoreLastComboCount()
        {
            lastComboCount = ComboCount;
        }

        void SetUiVisible(bool visible, bool immediate = false)
        {
            for (var i = 0; i < graphics.Length; i++)
            {
                MaskableGraphic graphic = graphics[i];
                // Immediate changes use duration 0, otherwise alpha fades over _colorSpeed
                // seconds; the third argument makes an immediate change ignore timeScale.
                graphic.CrossFadeAlpha(visible ? 1f : 0f, immediate ? 0 : _colorSpeed, immediate);
            }
        }
    }
}
