// Stand-in for the Unity engine: GameObject (components, activation, tags, messages, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal readonly Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;              // part of a loaded prefab: not in the scene, never active
        internal bool m_DontDestroyOnLoad;
        string m_Tag = "Untagged";
        int m_Layer;

        public GameObject(string name)
        {
            m_Name = name ?? "";
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            Engine.Register(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return m_Transform; } }
        /// <summary>
        /// Any string is stored as the tag here, and null becomes "Untagged"; Unity rejects a tag
        /// that is not defined in the project's tag list.
        /// </summary>
        public string tag { get { return m_Tag; } set { m_Tag = value ?? "Untagged"; } }
        public int layer
        {
            get { return m_Layer; }
            set
            {
                if (value < 0 || value > 31) { Debug.LogError("A game object can only be in one layer. The layer needs to be in the range [0...31]"); return; }
                m_Layer = value;
            }
        }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy { get { return !m_IsAsset && ActiveInTree; } }
        // activeSelf of this object and all its parents (ignores the prefab-asset rule)
        internal bool ActiveInTree
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                    if (!t.m_GameObject.m_ActiveSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (!IsAlive || m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            Engine.RefreshTree(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType) { return Engine.AddComponent(this, componentType); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (type.IsInstanceOfType(c) && c.IsAlive) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in m_Components) if (c is T t && c.IsAlive) list.Add(t);
            return list.ToArray();
        }

        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            foreach (GameObject go in m_Transform.Tree())
                if (go.ActiveInTree) list.AddRange(go.GetComponents<T>());
            return list.ToArray();
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            // The options argument is ignored in this stub; in Unity,
            // SendMessageOptions.RequireReceiver logs an error when no component has the method.
            Engine.Deliver(this, methodName, value);
        }

        // Finds an active object by name, or by path ("Parent/Child"; a leading '/' asks for a root object).
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool fromRoot = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in Engine.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                Transform t = go.m_Transform;
                int i = parts.Length - 1;
                for (; i >= 0 && t != null; i--, t = t.m_Parent)
                    if (t.m_GameObject.m_Name != parts[i]) break;
                if (i < 0 && (!fromRoot || t == null)) return go;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            // An undefined tag simply finds nothing here; Unity throws a UnityException for a tag
            // that is not defined.
            foreach (GameObject go in Engine.LiveObjects())
                if (go.activeInHierarchy && go.m_Tag == tag) return go;
            return null;
        }
    }
}
