// Stand-in for the Unity engine (UnityEngine.GameObject): not the engine, just enough for the game's scripts to run.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool active = true;
        [NonSerialized] internal Scene sceneRef; // only a root's counts; null for prefabs

        /// <summary>
        /// Any string is accepted as a tag in this stub; Unity throws when a tag that is not
        /// defined in the project is set.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        // Made in the scene being built, else the active scene.
        public GameObject(string name, params Type[] components) : this(name, typeof(Transform), SceneManager.Target)
        {
            foreach (var type in components) AddComponent(type);
        }

        internal GameObject(string name, Type transformType, Scene scene)
        {
            this.name = name;
            sceneRef = scene;
            Attach(transform = (Transform)Activator.CreateInstance(transformType, true));
            Engine.objects.Add(this);
        }

        public Scene scene => transform.root.gameObject.sceneRef;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // Only objects whose root lies in a loaded scene get life-cycle calls.
        internal bool IsLive => !destroyed && activeInHierarchy && scene != null && scene.isLoaded;

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.Refresh(this);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        internal void Attach(Component component)
        {
            component.go = this;
            components.Add(component);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in required.types)
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (!type.IsInstanceOfType(transform)) components[components.IndexOf(transform)] = transform = transform.ReplaceWith(type);
                return transform;
            }
            var component = (Component)Activator.CreateInstance(type, true);
            Attach(component);
            if (component is MonoBehaviour behaviour) Engine.Reconcile(behaviour);
            return component;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var found = GetComponentsInChildren<T>(includeInactive);
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (var c in components)
                if (c is T t) found.Add(t);
            foreach (var child in transform.children) child.gameObject.Collect(found, includeInactive);
        }

        /// <summary>
        /// Inactive parents are searched as well, whereas Unity's GetComponentInParent without
        /// includeInactive returns only components on active objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }
    }
}
