/*
 * Base class for game objects that need the scene's GameController and MapController. Start finds
 * them with FindObjectOfType, so they are null during Awake. A subclass that overrides Start must
 * call base.Start to get them.
 */
namespace Orbia
{
    using UnityEngine;

    public abstract class GameBehaviour : MonoBehaviour
    {
        protected GameController GameController { get; private set; }
        protected MapController MapController { get; private set; }

        protected virtual void Awake()
        {
        }

        protected virtual void Start()
        {
            CatchReferences();
        }

        private void CatchReferences()
        {
            GameController = FindObjectOfType<GameController>();
            MapController = FindObjectOfType<MapController>();
        }
    }
}
