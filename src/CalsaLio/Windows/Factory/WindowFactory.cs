/*
 * Builds window instances from prefabs indexed by their concrete type. Awake fills the index from
 * a serialized WindowsList and then from every Window prefab under Resources. CreateWindow
 * instantiates the prefab for T under the model's window parent and runs an injected constructor
 * on it. It returns a WindowFactoryData whose Show hands the window to the window model.
 */
using System;
using System.Collections.Generic;
using CalsaLio.Windows;
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.Windows.Factory{
    public class WindowFactory : View{
        readonly Dictionary<Type, Window> prefabTypeMap = new Dictionary<Type, Window>();

        [Inject]
        IWindowModel windowModel;
        [Inject]
        IInjectionBinder injectionBinder;

        [SerializeField]
        WindowsList windowsList;

        protected override void Awake(){
            CachePrefabs(windowsList.windows);
            // An empty path makes Resources.LoadAll search every Resources folder, so a prefab
            // that is also in windowsList counts as a duplicate here.
            CachePrefabs(Resources.LoadAll<Window>(string.Empty));

            base.Awake();
        }

        void CachePrefabs(IEnumerable<Window> prefabs){
            foreach (Window prefab in prefabs){
                if (prefab == null)
                    continue;

                Type type = prefab.GetType();
                // Keys are exact runtime types, so a subclass never answers a request for its base
                // type; on duplicates the first prefab cached is kept.
                if (prefabTypeMap.ContainsKey(type))
                    Debug.LogErrorFormat("[Windows] Window prefab of type: '{0}' already cached. Check for duplicates.", type);
                else
                    prefabTypeMap.Add(type, prefab);
            }
        }

        public WindowFactoryData<T> CreateWindow<T>() where T : Window{
            return CreateWindow<T, NullWindowConstructor<T>>();
        }

        public WindowFactoryData<T> CreateWindow<T, U>() where T : Window where U : IWindowConstructor<T>, new(){
            return CreateWindow<T, U>(new U());
        }

        public WindowFactoryData<T> CreateWindow<T, U>(U constructor) where T : Window where U : IWindowConstructor<T>{
            Type type = typeof(T);

            T windowPrefab = prefabTypeMap.ContainsKey(type) ? (T) prefabTypeMap[type] : null;
            // Passing false keeps the prefab's local position, rotation and scale under the new
            // parent.
            T instance = windowPrefab != null ? Instantiate(windowPrefab, windowModel.WindowsParent, false) : null;

            if (instance != null){
                // The constructor's injected members are filled before Construct runs, so it can
                // use bound services.
                injectionBinder.injector.Inject(constructor, false);
                constructor.Construct(instance);
            }
            else{
                // The returned data then holds null, and its Show does nothing.
                Debug.LogErrorFormat("[Windows] Window prefab of type: '{0}' not found.", type);
            }

            WindowFactoryData<T> windowData = new WindowFactoryData<T>(instance, windowModel);
            return windowData;
        }

    }

    public class WindowFactoryData<T> where T : Window{
        readonly Window window;
        readonly IWindowModel windowModel;

        public WindowFactoryData(Window window, IWindowModel windowModel){
            this.window = window;
            this.windowModel = windowModel;
        }

        public T Instance{
            get { return (T) window; }
        }

        public void Show(float delay = 0f){
            if (window != null)
                windowModel.Show(window, delay);
        }
    }
}
