// Stand-in for the Unity engine: UnityEngine.GameObject (components, active state, tag, layer, Find,
// SendMessage by reflection).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_DontDestroyOnLoad;
        Transform m_Transform;
        string m_Tag = "Untagged";
        int m_Layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            m_Transform = (Transform)CreateComponent(typeof(Transform));
            FrameLoop.Register(this);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is stored as the tag here, whereas Unity accepts only tags defined in the
        /// project's tag manager and rejects any other.
        /// </summary>
        public string tag { get { return m_Tag; } set { m_Tag = value; } }
        /// <summary>
        /// Any int is stored as the layer here, whereas Unity allows only layers 0 to 31 and logs
        /// an error for any other value.
        /// </summary>
        public int layer { get { return m_Layer; } set { m_Layer = value; } }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                // A destroyed object gives false here, whereas in Unity reading a property of a
                // GameObject that has been destroyed throws a MissingReferenceException.
                if (m_Destroyed) return false;
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                    if (!t.m_GameObject.m_ActiveSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            FrameLoop.RefreshHierarchy(this);
        }

        public Camera camera { get { return GetComponent<Camera>(); } }

        // ---- components ----
        internal Component CreateComponent(Type type)
        {
            GameObject previous = Component.s_Constructing;
            Component.s_Constructing = this;
            Component c;
            try { c = (Component)Activator.CreateInstance(type, true); }
            catch (TargetInvocationException e) { throw e.InnerException; }
            finally { Component.s_Constructing = previous; }
            c.m_GameObject = this;
            m_Components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb != null) FrameLoop.Register(mb);
            return c;
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return null;
            foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
            Component c = CreateComponent(componentType);
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb != null) FrameLoop.Refresh(mb);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(string className)
        {
            Type t = FindComponentType(className);
            if (t == null)
            {
                Debug.LogError("AddComponent asking for \"" + className + "\" which is not a Unity engine type.");
                return null;
            }
            return AddComponent(t);
        }

        static readonly Dictionary<string, Type> s_TypesByName = new Dictionary<string, Type>();
        internal static Type FindComponentType(string className)
        {
            Type found;
            if (s_TypesByName.TryGetValue(className, out found)) return found;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
                foreach (Type t in types)
                    if ((t.Name == className || t.FullName == className) && typeof(Component).IsAssignableFrom(t)) { found = t; break; }
                if (found != null) break;
            }
            if (found != null) s_TypesByName[className] = found;
            return found;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(string type)
        {
            foreach (Component c in m_Components) if (c.GetType().Name == type || c.GetType().FullName == type) return c;
            return null;
        }
        public Component[] GetComponents(Type type) { return m_Components.Where(type.IsInstanceOfType).ToArray(); }
        public T[] GetComponents<T>() { return m_Components.Where(c => c is T).Cast<T>().ToArray(); }

        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (Transform t in m_Transform.Descendants())
            {
                if (!includeInactive && !t.m_GameObject.activeInHierarchy) continue;
                Component c = t.m_GameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }
        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> result = new List<Component>();
            foreach (Transform t in m_Transform.Descendants())
                if (includeInactive || t.m_GameObject.activeInHierarchy) result.AddRange(t.m_GameObject.GetComponents(type));
            return result.ToArray();
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }

        // ---- messages ----
        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            for (Transform t = m_Transform; t != null; t = t.m_Parent) received |= t.m_GameObject.Deliver(methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // Calls methodName on every MonoBehaviour of this object (messages reach active objects only).
        bool Deliver(string methodName, object value)
        {
            if (!activeInHierarchy) return false;
            bool received = false;
            foreach (Component c in m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb == null || mb.m_Destroyed) continue;
                if (FrameLoop.CallMessage(mb, methodName, value)) received = true;
            }
            return received;
        }

        // ---- find ----
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.IndexOf('/') >= 0)
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject go in FrameLoop.AllGameObjects())
                {
                    if ((name[0] == '/' && go.transform.m_Parent != null) || go.name != rootName) continue;
                    Transform t = slash < 0 ? go.transform : go.transform.Find(path.Substring(slash + 1));
                    if (t != null && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
                }
                return null;
            }
            foreach (GameObject go in FrameLoop.AllGameObjects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
        /// <summary>
        /// A tag that is not defined finds nothing here and gives null, whereas Unity throws a
        /// UnityException for a tag that is not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in FrameLoop.AllGameObjects())
                if (go.m_Tag == tag && go.activeInHierarchy) return go;
            return null;
        }
    }
}
