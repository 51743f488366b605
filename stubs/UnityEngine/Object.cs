// Stand-in for the Unity engine (UnityEngine.Object): not the engine, just enough for the game's scripts to run.
// Unity null semantics, Instantiate (deep clone with references remapped), Destroy, DontDestroyOnLoad, FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        [NonSerialized] internal readonly int id = ++lastId;
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName = "";

        public virtual string name { get => objectName; set => objectName = value; }

        // A destroyed object compares equal to null and is false as a bool, as in the engine.
        static bool IsNull(Object o) => (object)o == null || o.destroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => id;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, false);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            T clone = Instantiate(original, parent, false);
            Transform t = (clone as GameObject)?.transform ?? (clone as Component)?.transform;
            t.position = position;
            t.rotation = rotation;
            return clone;
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                map[original] = copy;
                CopyFields(original, copy, map);
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }
            GameObject root = CloneTree(source, map);
            foreach (var pair in map.ToArray())
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            root.name = source.name + "(Clone)";
            if (parent == null) root.sceneRef = SceneManager.Target;
            root.transform.Attach(parent);
            Engine.Refresh(root);
            return (T)map[original];
        }

        // The clone's objects and components are made without life cycle; fields are copied once all exist.
        static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name, source.transform.GetType(), (Scene)null) { active = source.active, tag = source.tag };
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var c in source.components)
                if (!(c is Transform))
                {
                    var component = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.Attach(component);
                    map[c] = component;
                }
            foreach (var child in source.transform.children)
                CloneTree(child.gameObject, map).transform.Attach(copy.transform);
            return copy;
        }

        // Engine types keep all their state; script types copy their serialized fields only, as the engine does.
        internal static bool IsEngine(Type t) => t.Namespace != null && t.Namespace.StartsWith("UnityEngine");

        static void CopyFields(object source, object copy, Dictionary<object, object> map)
        {
            for (var t = source.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((IsEngine(t) ? !f.IsDefined(typeof(NonSerializedAttribute), false) : JsonUtility.IsSerialized(f)) && TryCopy(f.GetValue(source), map, out object value))
                        f.SetValue(copy, value);
        }

        // References into the cloned hierarchy point at the clones; delegates, dictionaries and the like are not copied.
        static bool TryCopy(object value, Dictionary<object, object> map, out object copy)
        {
            copy = value;
            if (value == null || value is string || value.GetType().IsValueType || map.TryGetValue(value, out copy)) return true;
            copy = value;
            if (value is Object) return true;
            Type type = value.GetType();
            if (value is Array array)
            {
                var items = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    if (!TryCopy(array.GetValue(i), map, out object item)) return false;
                    items.SetValue(item, i);
                }
                copy = items;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var e in (IList)value)
                {
                    if (!TryCopy(e, map, out object item)) return false;
                    list.Add(item);
                }
                copy = list;
                return true;
            }
            if (value is Delegate || !(IsEngine(type) || JsonUtility.Serializable(type))) return false;
            map[value] = copy = JsonUtility.New(type);
            CopyFields(value, copy, map);
            return true;
        }

        // Destroyed at the end of the frame, as in the engine.
        public static void Destroy(Object obj)
        {
            if (obj) Engine.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = (target as GameObject ?? (target as Component)?.gameObject)?.transform.root.gameObject;
            if (go == null) return;
            go.sceneRef = SceneManager.dontDestroy;
            Engine.Refresh(go);
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        /// <summary>
        /// This stub searches only the components of live objects, so asking for GameObject finds
        /// nothing here, whereas Unity also returns the active GameObjects themselves.
        /// </summary>
        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();

        // Components of active objects in loaded scenes, in creation order.
        static IEnumerable<Object> FindObjectsOfType(Type type) =>
            Engine.objects.ToArray().Where(go => go.IsLive).SelectMany(go => go.components).Where(type.IsInstanceOfType);
    }
}
