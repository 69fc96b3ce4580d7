// Stand-in for the Unity engine: Resources.Load (data files and prefab stand-ins) and TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        static Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static Dictionary<string, Type> componentTypes = new Dictionary<string, Type>();

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        // A file under EngineLoop.DataPath is a TextAsset; anything else a prefab stand-in
        // carrying the component that the last segment (or the asked type) names.
        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = path + "|" + systemTypeInstance.FullName;
            Object found;
            if (loaded.TryGetValue(key, out found) && found)
            {
                return found;
            }
            string name = path.Substring(path.LastIndexOf('/') + 1);
            string prefabFile = Path.Combine(EngineLoop.DataPath, path + ".prefab");
            TextAsset text = File.Exists(prefabFile) ? null : LoadText(path, name);
            if (text != null)
            {
                found = text;
            }
            else if (File.Exists(prefabFile) && (systemTypeInstance.IsAssignableFrom(typeof(GameObject)) || typeof(Component).IsAssignableFrom(systemTypeInstance)))
            {
                GameObject prefab = PrefabFile.Load(prefabFile, name);
                found = systemTypeInstance == typeof(GameObject) || systemTypeInstance == typeof(Object)
                    ? (Object)prefab : prefab.GetComponent(systemTypeInstance);
            }
            else if (systemTypeInstance.IsAssignableFrom(typeof(GameObject)) || typeof(Component).IsAssignableFrom(systemTypeInstance))
            {
                Type carried = typeof(Component).IsAssignableFrom(systemTypeInstance) && !systemTypeInstance.IsAbstract
                    ? systemTypeInstance : FindComponentType(name);
                GameObject prefab = EngineLoop.CreatePrefab(carried, name);
                found = systemTypeInstance == typeof(GameObject) || systemTypeInstance == typeof(Object)
                    ? (Object)prefab : prefab.GetComponent(systemTypeInstance);
            }
            else if (!systemTypeInstance.IsAbstract && systemTypeInstance.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                found = (Object)Activator.CreateInstance(systemTypeInstance, true);
                found.name = name;
            }
            if (found != null && !systemTypeInstance.IsInstanceOfType(found))
            {
                found = null;
            }
            loaded[key] = found;
            return found;
        }

        static TextAsset LoadText(string path, string name)
        {
            string folder = Path.Combine(EngineLoop.DataPath, Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(folder))
            {
                return null;
            }
            string[] files = Directory.GetFiles(folder, name + ".*");
            Array.Sort(files, StringComparer.Ordinal);
            string file = File.Exists(Path.Combine(folder, name)) ? Path.Combine(folder, name) : (files.Length > 0 ? files[0] : null);
            if (file == null)
            {
                return null;
            }
            TextAsset asset = new TextAsset(File.ReadAllBytes(file));
            asset.name = name;
            return asset;
        }

        /// <summary>
        /// Unloads nothing and leaves the cache of loaded objects in place, whereas Unity frees
        /// assets that nothing references.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation();
        }

        internal static void ClearCache()
        {
            loaded.Clear();
        }

        // A component class by its simple name, in any loaded assembly.
        internal static Type FindComponentType(string name)
        {
            Type found;
            if (componentTypes.TryGetValue(name, out found))
            {
                return found;
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type type in types)
                {
                    if (type != null && type.Name == name && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
                    {
                        componentTypes[name] = type;
                        return type;
                    }
                }
            }
            return null;
        }
    }

    public class TextAsset : Object
    {
        byte[] data;

        internal TextAsset(byte[] data)
        {
            this.data = data;
        }

        public byte[] bytes
        {
            get { return data; }
        }

        public string text
        {
            get
            {
                using (StreamReader reader = new StreamReader(new MemoryStream(data), Encoding.UTF8, true))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
