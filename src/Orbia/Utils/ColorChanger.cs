/*
 * Each frame, samples a gradient at the player's combo percent and writes that colour into every
 * listed component, handled by type: sprite colour, trail start colour, or particle start colour.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace Orbia.Utils
{
    public class ColorChanger : MonoBehaviour
    {
        [SerializeField] Gradient _gradient;
        /// <summary>
        /// Typed as Component so sprites, trails and particle systems can share one list; other
        /// types are ignored by SetColor.
        /// </summary>
        [SerializeField] Component[] _renderers;

        static float Percent
        {
            get { return Player.Ref.ComboPercent; }
        }

        Color GetColor(Component renderer)
        {
            if (renderer is SpriteRenderer)
            {
                return (renderer as SpriteRenderer).color;
            }
            else if (renderer is TrailRenderer)
            {
                return (renderer as TrailRenderer).startColor;
            }
            else if (renderer is ParticleSystem)
            {
                return (renderer as ParticleSystem).main.startColor.color;
            }

            // Components of any other type report white.
            return Color.white;
        }

        void SetColor(Component renderer, Color color)
        {
            if (renderer is SpriteRenderer)
            {
                (renderer as SpriteRenderer).color = color;
            }
            else if (renderer is TrailRenderer)
            {
                (renderer as TrailRenderer).startColor = color;
            }
            else if (renderer is ParticleSystem)
            {
                // The main module is a struct that writes through to the particle system, and
                // MinMaxGradient is a struct copy, so the colour is changed on the copy and
                // assigned back.
                var main = (renderer as ParticleSystem).main;
                var minMaxGradient = main.startColor;
                minMaxGradient.color = color;
                main.startColor = minMaxGradient;
            }
        }

        void Update()
        {
            // Combo percent picks the gradient position: 0.5 gives its middle colour.
            var targetColor = _gradient.Evaluate(Percent);
            foreach (var r in _renderers)
            {
                SetColor(r, targetColor);
            }
        }
    }
}
