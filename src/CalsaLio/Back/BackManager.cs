/*
 * Routes the hardware back key to one handler at a time. Handlers add and remove themselves as
 * they are enabled and disabled. The first registration starts a coroutine that checks every frame
 * for Escape being released and invokes the front handler.
 */
using CalsaLio.Utils;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CalsaLio.Back
{
    public static class BackManager
    {
        private static readonly List<BackHandler> handlers = new List<BackHandler>();

        private static Coroutine coroutine;

        public static void RegisterHandler(BackHandler handler)
        {
            if (!handlers.Contains(handler))
                handlers.Add(handler);

            TryStartUpdate();
        }

        public static void RemoveHandler(BackHandler handler) => handlers.Remove(handler);

        /// <summary>
        /// Sorting happens only when a press occurs, so canvas order changes made between presses
        /// are always taken into account.
        /// </summary>
        private static void Refresh() => handlers.Sort(BackHandler.Compare);

        private static void TryStartUpdate()
        {
            // Only one polling coroutine is started. Once running, it loops forever, even when the
            // list becomes empty.
            if (coroutine == null)
                coroutine = CoroutineManager.StartCoroutine(Update());
        }

        private static IEnumerator Update()
        {
            while (true)
            {
                CheckInput();
                yield return null;
            }
        }

        private static void CheckInput()
        {
            // If no handler is registered, the key release is ignored.
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                if (handlers.Count > 0)
                {
                    Refresh();
                    handlers[0].Back();
                }
            }
        }
    }
}
