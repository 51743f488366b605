// Stand-in for the Unity engine (UnityEngine.ScriptableObject): not the engine, just enough for the game's scripts to run.
using System;

namespace UnityEngine
{
    // A data asset; Resources makes them from JSON files (see Resources.cs).
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Activator.CreateInstance(type, true);
    }
}
