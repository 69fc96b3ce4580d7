// Stand-in for the Unity engine: the frame loop, life cycle calls, messages and cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    // Not Unity's: the host and the tests drive the stand-in engine through this class.
    public static class EngineLoop
    {
        public const float Step = 0.05f;

        public static string DataPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static string PrefsFile = Path.GetFullPath("PlayerPrefs.json");

        // Set by Application.Quit; the host stops when it sees it.
        public static bool QuitRequested;

        internal static bool levelLoading;

        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static List<Object> destroyQueue = new List<Object>();
        static List<KeyValuePair<float, Object>> delayedDestroys = new List<KeyValuePair<float, Object>>();

        // The root GameObjects of the scene, in creation order.
        public static List<GameObject> Roots
        {
            get { return new List<GameObject>(roots); }
        }

        internal static void AddRoot(GameObject go)
        {
            int i = roots.Count;
            while (i > 0 && roots[i - 1].instanceId > go.instanceId)
            {
                i--;
            }
            roots.Insert(i, go);
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / Step - 0.001f);
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        // One frame: Start, Update, invokes, coroutines, then the destroys.
        public static void Frame()
        {
            Time.Advance(Step);
            behaviours.RemoveAll(delegate(MonoBehaviour b) { return b.destroyed; });
            MonoBehaviour[] current = behaviours.ToArray();
            foreach (MonoBehaviour b in current)
            {
                if (Life.Running(b) && !b.started)
                {
                    b.started = true;
                    Life.Call(b, "Start");
                }
            }
            // Only Start and Update are called each frame; Unity would also call FixedUpdate,
            // LateUpdate and OnGUI, which no script here ever receives.
            foreach (MonoBehaviour b in current)
            {
                if (Life.Running(b) && b.started)
                {
                    Life.Call(b, "Update");
                }
            }
            RunInvokes();
            RunCoroutines();
            RunDestroys();
        }

        static void RunInvokes()
        {
            Invocation[] current = invokes.ToArray();
            foreach (Invocation invocation in current)
            {
                if (invocation.cancelled || invocation.owner.destroyed)
                {
                    invocation.cancelled = true;
                    continue;
                }
                if (invocation.due > Time.time + 0.0001f)
                {
                    continue;
                }
                if (invocation.repeatRate > 0f)
                {
                    invocation.due += invocation.repeatRate;
                }
                else
                {
                    invocation.cancelled = true;
                }
                if (!Messages.Call(invocation.owner, invocation.methodName))
                {
                    Debug.LogError("Trying to Invoke method: " + invocation.owner.GetType().Name + "." + invocation.methodName + " couldn't be called.");
                }
            }
            invokes.RemoveAll(delegate(Invocation i) { return i.cancelled; });
        }

        static void RunCoroutines()
        {
            Coroutine[] current = coroutines.ToArray();
            foreach (Coroutine coroutine in current)
            {
                if (coroutine.owner.destroyed)
                {
                    coroutine.done = true;
                }
                if (!coroutine.done && coroutine.Ready)
                {
                    coroutine.Step();
                }
            }
            coroutines.RemoveAll(delegate(Coroutine c) { return c.done; });
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (delay > 0f)
            {
                delayedDestroys.Add(new KeyValuePair<float, Object>(Time.time + delay, obj));
            }
            else
            {
                destroyQueue.Add(obj);
            }
        }

        static void RunDestroys()
        {
            if (levelLoading)
            {
                levelLoading = false;
                foreach (GameObject root in roots)
                {
                    if (!root.keepOnLoad)
                    {
                        destroyQueue.Add(root);
                    }
                }
            }
            for (int i = delayedDestroys.Count - 1; i >= 0; i--)
            {
                if (delayedDestroys[i].Key <= Time.time + 0.0001f)
                {
                    destroyQueue.Add(delayedDestroys[i].Value);
                    delayedDestroys.RemoveAt(i);
                }
            }
            while (destroyQueue.Count > 0)
            {
                Object[] current = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object obj in current)
                {
                    Object.DestroyImmediate(obj);
                }
            }
        }

        // The application's end, as Unity's: every running script gets OnApplicationQuit, then every object goes.
        public static void End()
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (Life.Running(b))
                {
                    Life.Call(b, "OnApplicationQuit");
                }
            }
            foreach (GameObject root in roots.ToArray())
            {
                Object.DestroyImmediate(root);
            }
        }

        // Destroys everything, empties PlayerPrefs in memory and sets the clock back to 0.
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray())
            {
                Object.DestroyImmediate(root);
            }
            roots.Clear();
            behaviours.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            delayedDestroys.Clear();
            levelLoading = false;
            Resources.ClearCache();
            PlayerPrefs.Clear();
            Time.Reset();
            Application.Reset();
            Screen.width = 960;
            Screen.height = 640;
            AndroidJavaObject.Calls.Clear();
        }

        // A prefab stand-in: not in the scene, carrying behaviourType, with blank children
        // for its public fields of component or GameObject type.
        public static GameObject CreatePrefab(Type behaviourType, string name)
        {
            GameObject go = new GameObject(name, false);
            if (behaviourType != null && typeof(Component).IsAssignableFrom(behaviourType) && !behaviourType.IsAbstract)
            {
                Component c = go.AddComponent(behaviourType);
                List<Type> chain = new List<Type>();
                chain.Add(behaviourType);
                FillFields(c, 1, chain);
            }
            return go;
        }

        static void FillFields(Component c, int depth, List<Type> chain)
        {
            foreach (FieldInfo field in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = field.GetValue(c);
                if (field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute), false) || (value != null && !(value is Array && ((Array)value).Length == 0)))
                {
                    continue;
                }
                Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
                if (type != typeof(GameObject) && !(typeof(Component).IsAssignableFrom(type) && !type.IsAbstract))
                {
                    continue;
                }
                if (field.FieldType.IsArray)
                {
                    Array array = Array.CreateInstance(type, 8);
                    for (int i = 0; i < array.Length; i++)
                    {
                        array.SetValue(BlankChild(c.transform, field.Name + i, type, depth, chain), i);
                    }
                    field.SetValue(c, array);
                }
                else
                {
                    field.SetValue(c, BlankChild(c.transform, field.Name, type, depth, chain));
                }
            }
        }

        static object BlankChild(Transform parent, string name, Type type, int depth, List<Type> chain)
        {
            GameObject go = new GameObject(name, false);
            go.transform.SetParent(parent, false);
            if (type == typeof(GameObject))
            {
                return go;
            }
            Component c = go.AddComponent(type);
            if (type.Assembly != typeof(GameObject).Assembly && depth < 3 && !chain.Contains(type))
            {
                chain.Add(type);
                FillFields(c, depth + 1, chain);
                chain.RemoveAt(chain.Count - 1);
            }
            return c;
        }
    }

    // Awake/OnEnable/Start/OnDisable/OnDestroy, found by reflection.
    internal static class Life
    {
        internal static bool Running(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.awoken && b.owner.activeInHierarchy;
        }

        internal static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = Messages.Find(b.GetType(), method, null, false);
            if (m != null)
            {
                // Here any life-cycle callback that returns IEnumerator becomes a coroutine. Unity
                // allows this for Start but reports an error for an Awake or Update written as a
                // coroutine.
                IEnumerator routine = Messages.Invoke(m, b, null) as IEnumerator;
                if (routine != null && !b.destroyed)
                {
                    b.StartCoroutine(routine);
                }
            }
        }

        internal static void Added(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null)
            {
                return;
            }
            EngineLoop.behaviours.Add(b);
            if (c.owner.activeInHierarchy)
            {
                Wake(b);
            }
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (!b.destroyed && b.enabled && !b.enableDelivered && b.owner.activeInHierarchy)
            {
                b.enableDelivered = true;
                Call(b, "OnEnable");
            }
        }

        static void Sleep(MonoBehaviour b, bool stopCoroutines)
        {
            if (b.enableDelivered)
            {
                b.enableDelivered = false;
                Call(b, "OnDisable");
            }
            if (stopCoroutines)
            {
                b.StopAllCoroutines();
            }
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            MonoBehaviour b = behaviour as MonoBehaviour;
            if (b == null || !b.owner.inScene || !b.owner.activeInHierarchy)
            {
                return;
            }
            if (b.enabled)
            {
                Wake(b);
            }
            else
            {
                Sleep(b, false);
            }
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            Walk(go, go, active);
        }

        static void Walk(GameObject go, GameObject top, bool active)
        {
            if (go != top && !go.activeSelf)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || b.destroyed)
                {
                    continue;
                }
                if (active)
                {
                    Wake(b);
                }
                else
                {
                    Sleep(b, true);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Walk(child.owner, top, active);
            }
        }

        internal static void Remove(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || b.destroyed)
            {
                return;
            }
            Sleep(b, true);
            b.CancelInvoke();
            if (b.awoken)
            {
                Call(b, "OnDestroy");
            }
        }
    }

    // SendMessage, Invoke and StartCoroutine(string): methods looked up by name, private ones too.
    internal static class Messages
    {
        static Dictionary<Type, Dictionary<string, List<MethodInfo>>> cache = new Dictionary<Type, Dictionary<string, List<MethodInfo>>>();

        static List<MethodInfo> Named(Type type, string name)
        {
            Dictionary<string, List<MethodInfo>> byName;
            if (!cache.TryGetValue(type, out byName))
            {
                byName = new Dictionary<string, List<MethodInfo>>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                    foreach (MethodInfo m in t.GetMethods(flags))
                    {
                        List<MethodInfo> list;
                        if (!byName.TryGetValue(m.Name, out list))
                        {
                            list = new List<MethodInfo>();
                            byName[m.Name] = list;
                        }
                        list.Add(m);
                    }
                }
                cache[type] = byName;
            }
            List<MethodInfo> found;
            return byName.TryGetValue(name, out found) ? found : null;
        }

        // With an argument: a method taking one parameter that fits it, else one taking none.
        internal static MethodInfo Find(Type type, string name, object arg, bool hasArg)
        {
            List<MethodInfo> methods = Named(type, name);
            if (methods == null)
            {
                return null;
            }
            MethodInfo noParameters = null;
            foreach (MethodInfo m in methods)
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0)
                {
                    if (noParameters == null)
                    {
                        noParameters = m;
                    }
                }
                else if (hasArg && ps.Length == 1)
                {
                    Type p = ps[0].ParameterType;
                    if (arg == null ? !p.IsValueType : p.IsInstanceOfType(arg))
                    {
                        return m;
                    }
                }
            }
            return noParameters;
        }

        internal static object Invoke(MethodInfo m, object target, object arg)
        {
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static bool Call(MonoBehaviour b, string name)
        {
            MethodInfo m = Find(b.GetType(), name, null, false);
            if (m == null)
            {
                return false;
            }
            Invoke(m, b, null);
            return true;
        }

        internal static IEnumerator CallForRoutine(MonoBehaviour b, string name, object arg)
        {
            MethodInfo m = Find(b.GetType(), name, arg, arg != null);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                return null;
            }
            return Invoke(m, b, arg) as IEnumerator;
        }

        // direction: 0 the object only, 1 it and its children, -1 it and its parents.
        internal static void Send(GameObject go, string name, object arg, bool hasArg, SendMessageOptions options, int direction)
        {
            int received = 0;
            if (direction > 0)
            {
                received = Broadcast(go, name, arg, hasArg);
            }
            else
            {
                for (Transform t = go.transform; t != null; t = direction < 0 ? t.parentTransform : null)
                {
                    received += SendTo(t.gameObject, name, arg, hasArg);
                }
            }
            if (received == 0 && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + name + " has no receiver!");
            }
        }

        static int Broadcast(GameObject go, string name, object arg, bool hasArg)
        {
            int received = SendTo(go, name, arg, hasArg);
            foreach (Transform child in go.transform.children.ToArray())
            {
                received += Broadcast(child.gameObject, name, arg, hasArg);
            }
            return received;
        }

        static int SendTo(GameObject go, string name, object arg, bool hasArg)
        {
            int received = 0;
            if (go.destroyed || !go.activeInHierarchy)
            {
                return 0;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed)
                {
                    continue;
                }
                MethodInfo m = Find(c.GetType(), name, arg, hasArg);
                if (m != null)
                {
                    received++;
                    Invoke(m, c, arg);
                }
            }
            return received;
        }
    }

    // Object.Instantiate: new objects and components, fields copied, references into the
    // original hierarchy pointed at the copies.
    internal static class Cloner
    {
        internal static Object Clone(Object original, bool placed, Vector3 position, Quaternion rotation)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject;
            if (source == null && original is Component)
            {
                source = ((Component)original).gameObject;
            }
            if (source == null)
            {
                return original.CloneAsset();
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = placed ? position : source.transform.position;
            copy.transform.localRotation = placed ? rotation : source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            EnterScene(copy);
            EngineLoop.AddRoot(copy);
            if (copy.activeSelf)
            {
                Life.ActiveChanged(copy, true);
            }
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name, false);
            go.layer = source.layer;
            go.SetActive(source.activeSelf);
            map[source] = go;
            map[source.transform] = go.transform;
            if (parent != null)
            {
                go.transform.SetParent(parent, false);
            }
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                {
                    Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                    n.owner = go;
                    go.components.Add(n);
                    map[c] = n;
                }
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, go.transform, map);
            }
            return go;
        }

        static void EnterScene(GameObject go)
        {
            go.inScene = true;
            foreach (Component c in go.components)
            {
                if (c is MonoBehaviour)
                {
                    EngineLoop.behaviours.Add((MonoBehaviour)c);
                }
            }
            foreach (Transform child in go.transform.children)
            {
                EnterScene(child.gameObject);
            }
        }

        // Value fields and strings are copied; references to objects are remapped; arrays
        // and lists copied; other private references keep what the new instance made.
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    Type type = f.FieldType;
                    object value = f.GetValue(from);
                    // a reference inside the copy is kept even where a stand-in marks the field NonSerialized (NGUI saves it)
                    bool inside = value is Object && map.ContainsKey((Object)value);
                    if (f.IsInitOnly || (f.IsDefined(typeof(NonSerializedAttribute), false) && !inside) || typeof(Delegate).IsAssignableFrom(type))
                    {
                        continue;
                    }
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                    if (value is Object)
                    {
                        f.SetValue(to, Remap(value, map));
                    }
                    else if (value is Array && ((Array)value).Rank == 1)
                    {
                        Array array = (Array)((Array)value).Clone();
                        for (int i = 0; i < array.Length; i++)
                        {
                            array.SetValue(Remap(array.GetValue(i), map), i);
                        }
                        f.SetValue(to, array);
                    }
                    else if (value is IList && type.IsGenericType && serialized)
                    {
                        IList list = (IList)Activator.CreateInstance(type);
                        foreach (object item in (IList)value)
                        {
                            list.Add(Remap(item, map));
                        }
                        f.SetValue(to, list);
                    }
                    else if (type.IsValueType || type == typeof(string) || serialized)
                    {
                        // A public field holding an instance of a plain class is assigned by
                        // reference, so original and clone share one object; Unity would give the
                        // clone its own copy of a serializable class.
                        f.SetValue(to, value);
                    }
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            Object mapped;
            if ((object)o != null && map.TryGetValue(o, out mapped))
            {
                return mapped;
            }
            return value;
        }
    }
}
