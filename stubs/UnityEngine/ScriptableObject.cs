// Stand-in for the Unity engine (UnityEngine.ScriptableObject): not the engine, just enough for the game's scripts to run.
namespace UnityEngine
{
    // A data asset; Resources makes them from JSON files (see Resources.cs).
    public class ScriptableObject : Object
    {
    }
}
