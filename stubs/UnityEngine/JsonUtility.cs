// Stand-in for the Unity engine (UnityEngine.JsonUtility): not the engine. Reads and writes the serialized fields
// (public or [SerializeField], not [NonSerialized], not readonly) of classes, [Serializable] nested types, arrays,
// List<T> and enums (number or name). A field of an Object type holds a Resources path.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            if (obj == null) return "";
            var stream = new MemoryStream();
            using (var writer = new Utf8JsonWriter(stream)) WriteObject(writer, obj);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            object obj = Activator.CreateInstance(type, true);
            FromJsonOverwrite(json, obj);
            return obj;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            using (var doc = JsonDocument.Parse(json)) Populate(doc.RootElement, objectToOverwrite);
        }

        internal static bool IsSerialized(FieldInfo f) =>
            !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType);

        // Serializable classes need no parameterless constructor, as in the engine.
        internal static object New(Type t) => t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null || t.IsValueType
            ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);

        internal static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            // Jagged and multi-dimensional arrays and lists of lists count as serializable here
            // through their element types, unlike Unity, whose serializer skips such nested
            // collections.
            if (t.IsArray) return Serializable(t.GetElementType());
            if (IsList(t)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t)
                   && !(t.Namespace ?? "").StartsWith("System");
        }

        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        // Base class fields first, as the engine writes them.
        static IEnumerable<FieldInfo> Fields(Type type)
        {
            var chain = new List<Type>();
            for (var t = type; t != null && t != typeof(Object) && t != typeof(object) && t != typeof(ValueType); t = t.BaseType) chain.Insert(0, t);
            return chain.SelectMany(t => t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Where(IsSerialized);
        }

        // Keys that are missing leave the field as it is.
        internal static void Populate(JsonElement json, object target)
        {
            foreach (var f in Fields(target.GetType()))
                if (json.TryGetProperty(f.Name, out JsonElement value)) f.SetValue(target, Read(value, f.FieldType, f.GetValue(target)));
        }

        static object Read(JsonElement v, Type t, object existing)
        {
            if (v.ValueKind == JsonValueKind.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (t == typeof(bool)) return v.ValueKind == JsonValueKind.True || v.ValueKind == JsonValueKind.Number && v.GetDouble() != 0;
            if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString(), true) : Enum.ToObject(t, v.GetInt64());
            if (t.IsPrimitive) return Convert.ChangeType(v.TryGetInt64(out long l) ? l : v.GetDouble(), t, CultureInfo.InvariantCulture);
            if (typeof(Object).IsAssignableFrom(t))
                return v.ValueKind == JsonValueKind.String && v.GetString().Length > 0 ? Resources.LoadAs(v.GetString(), t) : null;
            if (t.IsArray || IsList(t))
            {
                Type itemType = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                var items = v.EnumerateArray().Select(e => Read(e, itemType, null)).ToList();
                IList list = t.IsArray ? Array.CreateInstance(itemType, items.Count) : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < items.Count; i++)
                    if (t.IsArray) list[i] = items[i];
                    else list.Add(items[i]);
                return list;
            }
            if (v.ValueKind != JsonValueKind.Object || !Serializable(t)) return existing;
            object obj = existing ?? New(t);
            Populate(v, obj);
            return obj;
        }

        static void Write(Utf8JsonWriter w, object v)
        {
            switch (v)
            {
                case null: w.WriteNullValue(); break;
                case string s: w.WriteStringValue(s); break;
                case bool b: w.WriteBooleanValue(b); break;
                case Enum e: w.WriteNumberValue(Convert.ToInt64(e)); break;
                case float f: w.WriteNumberValue(f); break;
                case double d: w.WriteNumberValue(d); break;
                // An Object is written as a string holding its name, or an empty string when it
                // tests false, unlike Unity, which writes an Object reference as a JSON object
                // carrying its instance ID.
                case Object o: w.WriteStringValue(o ? o.name : ""); break;
                case IList list:
                    w.WriteStartArray();
                    foreach (var item in list) Write(w, item);
                    w.WriteEndArray();
                    break;
                default:
                    if (v.GetType().IsPrimitive) w.WriteNumberValue(Convert.ToDecimal(v, CultureInfo.InvariantCulture));
                    else WriteObject(w, v);
                    break;
            }
        }

        static void WriteObject(Utf8JsonWriter w, object v)
        {
            w.WriteStartObject();
            foreach (var f in Fields(v.GetType()))
            {
                w.WritePropertyName(f.Name);
                Write(w, f.GetValue(v));
            }
            w.WriteEndObject();
        }
    }
}
