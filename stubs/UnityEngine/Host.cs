// Stand-in for the Unity engine (the player that runs the game): the one surface the host program (example, tests)
// drives it through: frames, pointer and keys, scene builders, prefabs, the prefs file and the resources folder.
using System;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        static readonly string defaultResourcesRoot = AppContext.BaseDirectory + "Resources";

        public static string PrefsFile { get; set; }
        public static string ResourcesRoot { get; set; } = defaultResourcesRoot;

        // One frame; the game sees deltaTime * Time.timeScale.
        public static void Step(float deltaTime) => Engine.Step(deltaTime);

        public static void PointerDown(Vector2 screenPosition)
        {
            Input.mousePosition = screenPosition;
            Input.held = Input.downQueued = true;
        }

        public static void PointerUp()
        {
            Input.held = false;
            Input.upQueued = true;
        }

        public static void KeyUp(KeyCode key) => Input.keysQueued.Add(key);

        public static void RegisterScene(string name, Action build) => SceneManager.builders[name] = build;

        // Resources.Load(path) returns it; Load<T> for a component type returns that component of its root.
        public static void RegisterPrefab(string path, Object prefab) => Resources.prefabs[Resources.Normalize(path)] = prefab;

        // An object of no scene (an asset): it never gets life-cycle calls, only its clones do.
        public static GameObject NewPrefab(string name, Transform parent = null)
        {
            var prefab = new GameObject(name, typeof(Transform), (Scene)null);
            prefab.transform.Attach(parent);
            return prefab;
        }

        // Destroys everything and forgets all state, so a new boot starts clean (tests).
        public static void Reset()
        {
            Engine.Reset();
            SceneManager.Reset();
            Physics2D.Reset();
            Resources.Reset();
            PlayerPrefs.Reset();
            Time.time = Time.deltaTime = Time.unscaledTime = Time.unscaledDeltaTime = 0f;
            Time.timeScale = 1f;
            Input.held = Input.downQueued = Input.upQueued = false;
            Input.keysQueued.Clear();
            Input.EndFrame();
            PrefsFile = null;
            ResourcesRoot = defaultResourcesRoot;
        }
    }
}
