// Stand-in for the Unity engine: a prefab's saved form. A file PATH.prefab under the data folder holds, as JSON,
// what the Unity editor would have saved: {"component": class (default: the file's name), "fields": {name: value}
// ("Class.name": a field of another component of that object),
// "active": false, "add": [more component classes, or {"component", "fields"}], "children": {name: {"component", "fields", "active", "add", "children"}}}. The prefab is built as a prefab stand-in for that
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
            JsonElement active;
            if (node.TryGetProperty("active", out active))
            {
                go.SetActive(active.GetBoolean());
            }
            JsonElement add;
            if (node.TryGetProperty("add", out add))
            {
                foreach (JsonElement more in add.EnumerateArray())
                {
                    if (more.ValueKind == JsonValueKind.Object)
                    {
                        // {"component", "fields"}: one more component of a class the object may already have
                        Component added = go.AddComponent(Resources.FindComponentType(more.GetProperty("component").GetString()));
                        foreach (JsonProperty field in more.GetProperty("fields").EnumerateObject())
                        {
                            Set(added, field.Name, field.Value, root);
                        }
                        continue;
                    }
                    go.AddComponent(Resources.FindComponentType(more.GetString()));
                }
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
                    int dot = field.Name.IndexOf('.');
                    Component owner = dot > 0 ? go.GetComponent(Resources.FindComponentType(field.Name.Substring(0, dot))) : target;
                    Set(owner, field.Name.Substring(dot + 1), field.Value, root);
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
            // Any instance field, private ones included, and any writable public property are set
            // by name here, whereas Unity's serializer fills only serialized fields and never
            // properties.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    object old = field.GetValue(target);
                    object now = Convert(value, field.FieldType, root);
                    field.SetValue(target, now);
                    DestroyBlanks(old, now);
                    return;
                }
                PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null && property.CanWrite)
                {
                    property.SetValue(target, Convert(value, property.PropertyType, root), null);
                    return;
                }
            }
            throw new ArgumentException("no field " + name + " on " + target.GetType().Name);
        }

        // the blank children made for a field that now refers elsewhere
        static void DestroyBlanks(object old, object now)
        {
            List<object> kept = new List<object>();
            Array nowArray = now as Array;
            if (nowArray != null)
            {
                foreach (object item in nowArray)
                {
                    kept.Add(item);
                }
            }
            else
            {
                kept.Add(now);
            }
            Array oldArray = old as Array;
            List<object> olds = new List<object>();
            if (oldArray != null)
            {
                foreach (object item in oldArray)
                {
                    olds.Add(item);
                }
            }
            else if (old != null)
            {
                olds.Add(old);
            }
            foreach (object item in olds)
            {
                Object blank = item as Object;
                if (blank != null && !kept.Contains(item))
                {
                    Component part = blank as Component;
                    Object.DestroyImmediate(part != null ? part.gameObject : blank);
                }
            }
        }

        // "#path": an object inside the prefab; any other string: a prefab by its Resources path
        static Object Reference(GameObject root, string text, Type type)
        {
            if (!text.StartsWith("#"))
            {
                return Resources.Load(text, type);
            }
            string path = text.Substring(1);
            GameObject go = path.Length == 0 ? root : root.transform.Find(path).gameObject;
            return type == typeof(GameObject) ? (Object)go : go.GetComponent(type);
        }

        static object Convert(JsonElement value, Type type, GameObject root)
        {
            if (type.IsArray)
            {
                Type element = type.GetElementType();
                Array array = Array.CreateInstance(element, value.GetArrayLength());
                int i = 0;
                foreach (JsonElement item in value.EnumerateArray())
                {
                    array.SetValue(Convert(item, element, root), i++);
                }
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                System.Collections.IList list = (System.Collections.IList)Activator.CreateInstance(type);
                foreach (JsonElement item in value.EnumerateArray())
                {
                    list.Add(Convert(item, type.GetGenericArguments()[0], root));
                }
                return list;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                return Reference(root, value.GetString(), type);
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
