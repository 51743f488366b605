/*
 * Shorthand extensions that set a GameObject's active state, with Component overloads that forward
 * to the component's GameObject.
 */
using UnityEngine;

namespace Orbia.Utils
{
    public static class GameObjectExtensions
    {
        public static void Disable(this Component component)
        {
            // Deactivates the whole GameObject, not only this component.
            component.gameObject.Disable();
        }

        public static void Disable(this GameObject gameObject)
        {
            gameObject.SetActive(false);
        }

        public static void Enable(this Component component)
        {
            component.gameObject.Enable();
        }

        public static void Enable(this GameObject gameObject)
        {
            gameObject.SetActive(true);
        }
    }
}
