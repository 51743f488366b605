// Stand-in for the Unity engine (UnityEngine.Component, Behaviour, MonoBehaviour): not the engine, just enough for the game's scripts to run.
using System;
using System.Collections;

namespace UnityEngine
{
    // Made by AddComponent (or Instantiate) through its parameterless constructor.
    public class Component : Object
    {
        [NonSerialized] internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }

        public bool CompareTag(string tag) => go.CompareTag(tag);
        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        bool enabledSelf = true;

        public bool enabled
        {
            get => enabledSelf;
            set
            {
                if (enabledSelf == value) return;
                enabledSelf = value;
                if (this is MonoBehaviour behaviour) Engine.Reconcile(behaviour);
            }
        }

        public bool isActiveAndEnabled => enabledSelf && go.activeInHierarchy;
    }

    // Messages (Awake, OnEnable, Start, Update, ...) are found by name, as the engine does.
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started, enabledCalled;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopCoroutine(Coroutine routine) => Engine.Stop(routine);
        public void StopAllCoroutines() => Engine.StopAll(this);

        // Calls the method of that name after a delay in scaled time.
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }
}
