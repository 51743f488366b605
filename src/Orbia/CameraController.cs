/*
 * Makes the camera follow the player's cached transform, while the background and star field
 * scroll behind it. GameBehaviour.Start fills in the MapController and GameController references,
 * and LateUpdate uses them every frame, so LateUpdate depends on Start having run first. Each
 * frame the camera eases toward the player plus an offset, with x pinned to the next slot. Its
 * orthographic size follows the combo percent. The background is tinted toward the current
 * galaxy's sky colour, and both the background and the stars move upward by an amount tied to the
 * camera's vertical motion. Three star particle blocks stacked upward are kept in a queue, lowest
 * first, and recycled to the top.
 */
namespace Orbia
{
    using System.Collections;
    using System.Collections.Generic;
    using Configs;
    using CalsaLio.Config;
    using UnityEngine;

    public class CameraController : GameBehaviour
    {
        private const float Z = -10;
        [SerializeField] private float minSize;
        [SerializeField] private float maxSize;
        [SerializeField] private float initSize;
        [SerializeField] private float smoothTime;
        [SerializeField] private float _bgColorChangeSpeed = 1;
        [SerializeField] private float _cameraScrollingMultiplier = 1;
        [SerializeField] private float _lerpMultiplier = 1;
        [SerializeField] private float _parallaxScrolling = 1f;
        [SerializeField] private Vector2 minOffset = Vector2.zero;
        [SerializeField] private Vector2 maxOffset = Vector2.zero;
        [SerializeField] private Vector2 initOffset = Vector2.zero;
        private float starsSize;
        private SpriteRenderer bg;
        private Vector2 bgSize;
        private Transform catchedTransform;
        private Transform bgTransform;
        private Transform starsContainer;
        private ParticleSystem starsOriginal;
        private readonly Queue<Transform> starsParallax = new Queue<Transform>();
        private new Camera camera;
        private Vector3 velocity;

        private Transform Target => Player.Ref.CatchedTransform;

        /// <summary>
        /// Before the game starts the fixed initOffset is used; after that the offset is lerped by
        /// combo percent, so with min (0,1), max (0,3) and a 0.5 combo it is (0,2). The z of -10
        /// keeps the camera in front of the 2D scene.
        /// </summary>
        private Vector3 RealOffset
        {
            get
            {
                var offset = !GameController.Ref.IsGameStarted ? initOffset : Vector2.Lerp(minOffset, maxOffset, ComboPercent);

                // When both slots exist, x becomes the horizontal gap between the next and the
                // current slot.
                if (MapController && MapController.NextSlot && MapController.CurrentSlot)
                {
                    var nextSlotPosition = MapController.NextSlot.Position;
                    offset.x = nextSlotPosition.x - MapController.CurrentSlot.Position.x;
                }

                return (Vector3)offset + Vector3.forward * Z;
            }
        }

        /// <summary>
        /// Same pattern as the offset: initSize before the start, then a lerp from minSize to
        /// maxSize by combo percent.
        /// </summary>
        private float TargetCameraSize => !GameController.Ref.IsGameStarted ? initSize : Mathf.Lerp(minSize, maxSize, ComboPercent);
        private float ComboPercent => Player.Ref.ComboPercent;

        private Color TargetColorBg => GetGalaxyLook().SkyColor;

        protected override void Awake()
        {
            base.Awake();
            catchedTransform = transform;
            camera = GetComponent<Camera>();

            bg = GetComponentInChildren<SpriteRenderer>(true);
            bgTransform = bg.transform;
            var texture = bg.sprite.texture;
            // Converts the sprite's pixel size to world units, then applies the world scale; a
            // 1024 px tall texture at 100 px per unit with scale 2 gives 20.48.
            bgSize = new Vector2(texture.width, texture.height) / bg.sprite.pixelsPerUnit;

            bgSize.Scale(bgTransform.lossyScale);

            starsOriginal = GetComponentInChildren<ParticleSystem>(true);
            starsContainer = starsOriginal.transform.parent;

            // World height of one star block: the particle shape's y scale times the transform's
            // world y scale.
            starsSize = starsOriginal.shape.scale.y * starsOriginal.transform.lossyScale.y;
            // The queue order is original, then the copy one block up, then the copy two blocks
            // up, so its head is always the lowest block, which SwapStars relies on.
            starsParallax.Enqueue(starsOriginal.transform);
            CreateStarsCopy(Vector3.up * starsSize);
            CreateStarsCopy(Vector3.up * 2 * starsSize);
        }

        protected override void Start()
        {
            base.Start();
            MapController.PlanetReached += OnPlanetReached;
        }

        private Transform CreateStarsCopy(Vector3 offset)
        {
            var position = starsOriginal.transform.position + offset;
            var p = Instantiate(starsOriginal, position, Quaternion.identity, starsContainer).transform;
            starsParallax.Enqueue(p);
            return p;
        }

        private void LateUpdate()
        {
            // Vector4.MoveTowards moves the RGBA vector by at most _bgColorChangeSpeed * deltaTime
            // per frame, so the tint reaches the sky colour gradually rather than snapping.
            SetColorBg(Vector4.MoveTowards(bg.color, TargetColorBg, _bgColorChangeSpeed * Time.deltaTime));

            // The x of the offset is overwritten on the next lines, so horizontally the camera
            // always targets the next slot's x.
            var pos = Target.position + RealOffset;
            var nextSlotPosition = MapController.NextSlot.Position;
            pos.x = nextSlotPosition.x;

            var lerp = _lerpMultiplier * Time.deltaTime;
            // velocity is kept in a field because SmoothDamp reads and updates it across frames.
            var cameraPos = Vector3.SmoothDamp(catchedTransform.position, pos, ref velocity, smoothTime);

            // Vertical distance the camera moved this frame, used to scroll the parallax layers.
            var deltaCamera = Mathf.Abs(cameraPos.y - catchedTransform.position.y);

            catchedTransform.position = cameraPos;
            // A constant drift plus the scaled camera motion; with drift 1, dt 0.02, a camera move
            // of 0.1 and a multiplier of 0.5, the layers move up by 0.07.
            var delta = _parallaxScrolling * Time.deltaTime + deltaCamera * _cameraScrollingMultiplier;
            var moveVector = Vector3.up * delta;
            bgTransform.localPosition += moveVector;
            starsContainer.localPosition += moveVector;

            // Keeps the background's local y between -2 and -1 sprite heights. With a height of
            // 10, y = -9.9 becomes -19.9, and y = -20.1 becomes -10.1.
            if (bgTransform.localPosition.y > -bgSize.y)
            {
                bgTransform.localPosition += Vector3.down * bgSize.y;
            }

            if (bgTransform.localPosition.y < -bgSize.y * 2)
            {
                bgTransform.localPosition += Vector3.up * bgSize.y;
            }

            // Once the lowest star block falls more than 1.5 block heights below the camera, it is
            // moved to the top.
            if (starsParallax.Peek().position.y - catchedTransform.position.y < -starsSize * 1.5f)
            {
                SwapStars();
            }

            // lerp is used as a per-frame fraction, so the size eases toward its target faster at
            // higher frame times.
            camera.orthographicSize = Mathf.Lerp(camera.orthographicSize, TargetCameraSize, lerp);
        }

        private IEnumerator AnimateColor(Color color)
        {
            while (bg.color != color)
            {
                var c = Vector4.MoveTowards(bg.color, color, _bgColorChangeSpeed * Time.deltaTime);
                SetColorBg(c);
                yield return null;
            }
        }

        private void SwapStars()
        {
            var stars = starsParallax.Dequeue();
            // Moving up three block heights puts the block above the other two. Re-enqueuing it at
            // the tail makes the next-lowest block the new head.
            stars.localPosition += Vector3.up * starsSize * 3;
            starsParallax.Enqueue(stars);
        }

        private GalaxiesVisuals.GalaxyLook GetGalaxyLook()
        {
            // The sky colour comes from the galaxy index of the current slot.
            return GalaxiesVisuals.Ref.GetGalaxyLook(MapController.CurrentSlot.GalaxyIndex);
        }

        private void SetColorBg(Color color)
        {
            bg.color = color;
        }

        private void OnPlanetReached()
        {
        }
    }
}
