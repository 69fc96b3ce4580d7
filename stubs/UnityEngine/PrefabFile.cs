// Stand-in for the Unity engine: a prefab's saved form. A file PATH.prefab under the data folder holds, as JSON,
// what the Unity editor would have saved: {"component": class (default: the file's name), "fields": {name: value},
// "active": false, "children": {name: {"component", "fields", "active", "children"}}}. The prefab is built as a prefab stand-in for that
// class, then the saved field values are set and the children added (or, for an existing child, filled in).
// A field of GameObject or component type given as a string refers to another prefab by its Resources path, or,
// as "#path", to an object inside this prefab by its path from the prefab's root ("#" alone: the root).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    internal static class PrefabFile
    {
        internal static GameObject Load(string file, string name)
        {
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                JsonElement root = doc.RootElement;
                GameObject go = EngineLoop.CreatePrefab(ComponentType(root, name), name);
                Apply(go, root, go);
                return go;
            }
        }

        static Type ComponentType(JsonElement node, string name)
        {
            JsonElement component;
            string typeName = node.TryGetProperty("component", out component) ? component.GetString() : name;
            return Resources.FindComponentType(typeName);
        }

        static void Apply(GameObject go, JsonElement node, GameObject root)
        {
            JsonElement fields;
            if (node.TryGetProperty("active", out fields))
            {
                go.SetActive(fields.GetBoolean());
            }
            JsonElement children;
            if (node.TryGetProperty("children", out children))
            {
                foreach (JsonProperty child in children.EnumerateObject())
                {
                    Transform t = go.transform.Find(child.Name);
                    GameObject childGo;
                    if (t != null)
                    {
                        childGo = t.gameObject;
                        Type type = ComponentType(child.Value, child.Name);
                        if (child.Value.TryGetProperty("component", out fields) && type != null && childGo.GetComponent(type) == null)
                        {
                            childGo.AddComponent(type);
                        }
                    }
                    else
                    {
                        Type type = ComponentType(child.Value, child.Name);
                        childGo = EngineLoop.CreatePrefab(child.Value.TryGetProperty("component", out fields) ? type : null, child.Name);
                        childGo.transform.SetParent(go.transform, false);
                    }
                    Apply(childGo, child.Value, root);
                }
            }
            if (node.TryGetProperty("fields", out fields))
            {
                JsonElement component;
                Type type = node.TryGetProperty("component", out component) ? Resources.FindComponentType(component.GetString()) : null;
                Component target = type != null ? go.GetComponent(type) : MainComponent(go);
                foreach (JsonProperty field in fields.EnumerateObject())
                {
                    Set(target, field.Name, field.Value, root);
                }
            }
        }

        static Component MainComponent(GameObject go)
        {
            Component[] all = go.GetComponents<Component>();
            for (int i = 0; i < all.Length; i++)
            {
                if (!(all[i] is Transform))
                {
                    return all[i];
                }
            }
            return null;
        }

        static void Set(Component target, string name, JsonElement value, GameObject root)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    if (value.ValueKind == JsonValueKind.String && field.FieldType != typeof(string))
                    {
                        Object blank = field.GetValue(target) as Object;
                        Object asset = value.GetString().StartsWith("#") ? Inside(root, value.GetString().Substring(1), field.FieldType)
                            : Resources.Load(value.GetString(), field.FieldType);
                        field.SetValue(target, asset);
                        Component part = blank as Component;
                        if (blank != asset)
                        {
                            Object.DestroyImmediate(part != null ? part.gameObject : blank);
                        }
                        return;
                    }
                    field.SetValue(target, Convert(value, field.FieldType));
                    return;
                }
                PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null && property.CanWrite)
                {
                    property.SetValue(target, Convert(value, property.PropertyType), null);
                    return;
                }
            }
            throw new ArgumentException("no field " + name + " on " + target.GetType().Name);
        }

        static Object Inside(GameObject root, string path, Type type)
        {
            GameObject go = path.Length == 0 ? root : root.transform.Find(path).gameObject;
            return type == typeof(GameObject) ? (Object)go : go.GetComponent(type);
        }

        static object Convert(JsonElement value, Type type)
        {
            if (type.IsArray)
            {
                Type element = type.GetElementType();
                Array array = Array.CreateInstance(element, value.GetArrayLength());
                int i = 0;
                foreach (JsonElement item in value.EnumerateArray())
                {
                    array.SetValue(Convert(item, element), i++);
                }
                return array;
            }
            if (type == typeof(string))
            {
                return value.GetString();
            }
            if (type == typeof(bool))
            {
                return value.GetBoolean();
            }
            if (type.IsEnum)
            {
                return value.ValueKind == JsonValueKind.String ? Enum.Parse(type, value.GetString()) : Enum.ToObject(type, value.GetInt64());
            }
            return System.Convert.ChangeType(value.GetDouble(), type);
        }
    }
}
