// Stand-in for the Unity engine (UnityEngine.Resources): not the engine. Assets are JSON files under Host.ResourcesRoot,
// `<path>.json` = {"$type": "Full.Type.Name", <serialized fields>}, named after the file; plus the prefabs the host
// registers under a path. Each path is loaded once; backslashes count as slashes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();
        static Dictionary<string, string> files; // path -> file

        internal static string Normalize(string path) => path.Replace('\\', '/').Trim('/');

        static Dictionary<string, string> Files()
        {
            if (files != null) return files;
            files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (Directory.Exists(Host.ResourcesRoot))
                foreach (var file in Directory.EnumerateFiles(Host.ResourcesRoot, "*.json", SearchOption.AllDirectories))
                    files[Normalize(Path.ChangeExtension(Path.GetRelativePath(Host.ResourcesRoot, file), null))] = file;
            return files;
        }

        public static Object Load(string path)
        {
            path = Normalize(path);
            if (prefabs.TryGetValue(path, out Object asset) || loaded.TryGetValue(path, out asset)) return asset;
            return Files().TryGetValue(path, out string file) ? Read(path, file) : null;
        }

        public static T Load<T>(string path) where T : Object => (T)As(Load(path), typeof(T));

        // Every asset in the folder and its sub-folders ("" = all), those of type T (or prefabs with a T on their root).
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Normalize(path);
            return Files().Keys.Concat(prefabs.Keys).Distinct(StringComparer.OrdinalIgnoreCase)
                .Where(p => folder.Length == 0 || p.Equals(folder, StringComparison.OrdinalIgnoreCase) || p.StartsWith(folder + "/", StringComparison.OrdinalIgnoreCase))
                .OrderBy(p => p, StringComparer.Ordinal)
                .Select(p => (T)As(Load(p), typeof(T))).Where(a => a != null).ToArray();
        }

        static Object As(Object asset, Type type) => type.IsInstanceOfType(asset) ? asset
            : asset is GameObject go && typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : null;

        static Object Read(string path, string file)
        {
            try
            {
                using (var json = JsonDocument.Parse(File.ReadAllText(file)))
                {
                    string typeName = json.RootElement.TryGetProperty("$type", out JsonElement t) ? t.GetString() : null;
                    Type type = typeName == null ? null : AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(x => x != null);
                    if (type == null || !typeof(Object).IsAssignableFrom(type))
                    {
                        Debug.LogError("[Resources] " + path + ": unknown asset type '" + typeName + "'");
                        return null;
                    }
                    var asset = (Object)Activator.CreateInstance(type, true);
                    asset.name = Path.GetFileName(path);
                    loaded[path] = asset;
                    JsonUtility.Populate(json.RootElement, asset);
                    return asset;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }

        // A serialized field of an Object type names a Resources path. Where nothing lies there, an engine asset type
        // (Sprite, AudioClip, AudioMixerGroup, ...) gets a blank placeholder of that name, one per type and path.
        internal static Object LoadAs(string path, Type type)
        {
            Object asset = As(Load(path), type);
            if (asset != null || !Object.IsEngine(type) || type.IsAbstract || typeof(Component).IsAssignableFrom(type)
                || typeof(GameObject).IsAssignableFrom(type) || typeof(ScriptableObject).IsAssignableFrom(type)) return asset;
            string key = type.FullName + ":" + Normalize(path);
            if (!placeholders.TryGetValue(key, out asset))
            {
                placeholders[key] = asset = (Object)Activator.CreateInstance(type, true);
                asset.name = Path.GetFileName(Normalize(path));
            }
            return asset;
        }

        internal static void Reset()
        {
            prefabs.Clear();
            loaded.Clear();
            placeholders.Clear();
            files = null;
        }
    }
}
