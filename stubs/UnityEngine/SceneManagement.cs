// Stand-in for the Unity engine (UnityEngine.SceneManagement and the AsyncOperation it returns): not the engine; a
// scene's contents come from a builder that the host registers by name (Host.RegisterScene). Loading and unloading happen at once.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    /// <summary>
    /// Scene is a class in this stub, so scenes compare by reference and a Scene can be null,
    /// whereas Unity's Scene is a struct.
    /// </summary>
    public class Scene
    {
        internal Scene(string name) { this.name = name; }

        public string name { get; }
        public bool isLoaded { get; internal set; }

        public GameObject[] GetRootGameObjects() =>
            Engine.objects.FindAll(g => g.transform.parent == null && g.sceneRef == this).ToArray();
    }

    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly Scene dontDestroy = new Scene("DontDestroyOnLoad") { isLoaded = true };
        static readonly List<Scene> scenes = new List<Scene>();
        static Scene building;

        // Where new objects go: the scene being built, else the first loaded (active) one.
        internal static Scene Target => building ?? (scenes.Count > 0 ? scenes[0] : Add(new Scene("Untitled") { isLoaded = true }));

        static Scene Add(Scene scene)
        {
            scenes.Add(scene);
            return scene;
        }

        // The builder's objects wake (Awake, OnEnable) once it has made them all.
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (!builders.TryGetValue(sceneName, out Action build))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because the host has not registered it.");
                return;
            }
            if (mode == LoadSceneMode.Single)
                foreach (var loaded in scenes.ToArray()) Unload(loaded);
            Scene scene = Add(new Scene(sceneName)), outer = building;
            building = scene;
            try
            {
                build();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            building = outer;
            scene.isLoaded = true;
            foreach (var root in scene.GetRootGameObjects()) Engine.Refresh(root);
        }

        /// <summary>
        /// The scene is unloaded at once, and the returned operation has no progress or completion
        /// members, while Unity unloads over the following frames and reports the state through
        /// isDone.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            Scene scene = scenes.Find(s => s.name == sceneName);
            if (scene == null) return null;
            Unload(scene);
            return new AsyncOperation();
        }

        static void Unload(Scene scene)
        {
            foreach (var root in scene.GetRootGameObjects()) Engine.DestroyNow(root);
            scene.isLoaded = false;
            scenes.Remove(scene);
        }

        public static Scene GetSceneByName(string name) => scenes.Find(s => s.name == name) ?? new Scene(name);

        public static void MoveGameObjectToScene(GameObject go, Scene scene)
        {
            if (go == null || go.transform.parent != null || scene == null || !scene.isLoaded)
                throw new ArgumentException("Only a root object can move, and only to a loaded scene.");
            go.sceneRef = scene;
            Engine.Refresh(go);
        }

        internal static void Reset()
        {
            scenes.Clear();
            builders.Clear();
            building = null;
        }
    }
}
