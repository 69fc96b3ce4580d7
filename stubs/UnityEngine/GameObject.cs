// Stand-in for the Unity engine: GameObject (components, activity, Find, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal Transform transformComponent;
        [NonSerialized] internal bool inScene;
        [NonSerialized] internal bool keepOnLoad;
        [NonSerialized] bool activeFlag = true;

        /// <summary>
        /// Unity accepts only layers 0 to 31 and reports an error for any other value. This field
        /// takes any int.
        /// </summary>
        public int layer;

        public GameObject()
            : this("New Game Object")
        {
        }

        public GameObject(string name)
            : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transformComponent = new Transform();
            transformComponent.owner = this;
            components.Add(transformComponent);
            if (inScene)
            {
                EngineLoop.AddRoot(this);
            }
        }

        public Transform transform
        {
            get { return transformComponent; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeFlag; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform t = transformComponent;
                while (t != null)
                {
                    if (!t.owner.activeFlag)
                    {
                        return false;
                    }
                    t = t.parentTransform;
                }
                return true;
            }
        }

        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            if (activeFlag == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            activeFlag = value;
            bool now = activeInHierarchy;
            if (inScene && was != now)
            {
                Life.ActiveChanged(this, now);
            }
        }

        public Animation animation { get { return GetComponent<Animation>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform))
            {
                return transformComponent;
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.owner = this;
            components.Add(c);
            if (inScene)
            {
                Life.Added(c);
            }
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(string className)
        {
            Type type = Resources.FindComponentType(className);
            if (type == null)
            {
                Debug.LogError("AddComponent: no component class named " + className);
                return null;
            }
            return AddComponent(type);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> found = new List<Component>();
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    found.Add(c);
                }
            }
            return found.ToArray();
        }

        public T[] GetComponents<T>()
        {
            return Convert<T>(GetComponents(typeof(T)));
        }

        public Component GetComponentInChildren(Type type)
        {
            if (!activeInHierarchy)
            {
                return null;
            }
            Component c = GetComponent(type);
            if (c != null)
            {
                return c;
            }
            foreach (Transform child in transformComponent.children)
            {
                c = child.owner.GetComponentInChildren(type);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            return (T)(object)GetComponentInChildren(typeof(T));
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            return GetComponentsInChildren(type, false);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> found = new List<Component>();
            CollectInChildren(type, includeInactive, found);
            return found.ToArray();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Convert<T>(GetComponentsInChildren(typeof(T), includeInactive));
        }

        void CollectInChildren(Type type, bool includeInactive, List<Component> found)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    found.Add(c);
                }
            }
            foreach (Transform child in transformComponent.children)
            {
                child.owner.CollectInChildren(type, includeInactive, found);
            }
        }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = transformComponent; t != null; t = t.parentTransform)
            {
                Component c = t.owner.GetComponent(type);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponentInParent<T>()
        {
            return (T)(object)GetComponentInParent(typeof(T));
        }

        static T[] Convert<T>(Component[] found)
        {
            T[] result = new T[found.Length];
            for (int i = 0; i < found.Length; i++)
            {
                result[i] = (T)(object)found[i];
            }
            return result;
        }

        public void SendMessage(string methodName) { Messages.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver, 0); }
        public void SendMessage(string methodName, object value) { Messages.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver, 0); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { Messages.Send(this, methodName, value, true, options, 0); }
        public void SendMessage(string methodName, SendMessageOptions options) { Messages.Send(this, methodName, null, false, options, 0); }
        public void BroadcastMessage(string methodName) { Messages.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver, 1); }
        public void BroadcastMessage(string methodName, object value) { Messages.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver, 1); }
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { Messages.Send(this, methodName, value, true, options, 1); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { Messages.Send(this, methodName, null, false, options, 1); }
        public void SendMessageUpwards(string methodName) { Messages.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver, -1); }
        public void SendMessageUpwards(string methodName, object value) { Messages.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver, -1); }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { Messages.Send(this, methodName, value, true, options, -1); }
        public void SendMessageUpwards(string methodName, SendMessageOptions options) { Messages.Send(this, methodName, null, false, options, -1); }

        // Among active objects: a name anywhere, or a path ("a/b", "/root/child").
        public static GameObject Find(string name)
        {
            string first = name;
            string rest = null;
            bool fromRoot = name.StartsWith("/");
            if (fromRoot)
            {
                name = name.Substring(1);
            }
            int slash = name.IndexOf('/');
            if (slash >= 0)
            {
                first = name.Substring(0, slash);
                rest = name.Substring(slash + 1);
            }
            else
            {
                first = name;
            }
            foreach (GameObject root in EngineLoop.roots)
            {
                GameObject found = FindIn(root, first, rest, !fromRoot);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        static GameObject FindIn(GameObject go, string first, string rest, bool deep)
        {
            if (go.destroyed || !go.activeSelf)
            {
                return null;
            }
            if (go.name == first)
            {
                if (rest == null)
                {
                    return go;
                }
                Transform t = go.transformComponent.Find(rest);
                if (t != null && t.owner.activeInHierarchy)
                {
                    return t.owner;
                }
            }
            if (deep)
            {
                foreach (Transform child in go.transformComponent.children)
                {
                    GameObject found = FindIn(child.owner, first, rest, true);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        internal override void DestroyNow()
        {
            if (destroyed)
            {
                return;
            }
            if (inScene && activeInHierarchy)
            {
                Life.ActiveChanged(this, false);
            }
            DestroyTree(this);
            Transform parent = transformComponent.parentTransform;
            if (parent != null)
            {
                parent.children.Remove(transformComponent);
                transformComponent.parentTransform = null;
            }
            EngineLoop.roots.Remove(this);
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (go.inScene)
                {
                    Life.Remove(c);
                }
                c.destroyed = true;
            }
            foreach (Transform child in go.transformComponent.children.ToArray())
            {
                DestroyTree(child.owner);
            }
            go.destroyed = true;
        }
    }
}
