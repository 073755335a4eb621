// Stand-in for the Unity engine: UnityEngine.Object with Unity's null rule, Instantiate, Destroy, Find, and the attributes and enums the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;
        internal int m_InstanceID = --s_NextId;
        internal bool m_Destroyed;
        internal string m_Name = "";

        public string name
        {
            get { return this is Component c ? (c.m_GameObject == null ? "" : c.m_GameObject.m_Name) : m_Name; }
            set
            {
                if (this is Component c) { if (c.m_GameObject != null) c.m_GameObject.m_Name = value; }
                else m_Name = value;
            }
        }

        // An object is alive while not destroyed; a component also needs its GameObject (one made with `new` has none).
        internal virtual bool IsAlive { get { return !m_Destroyed; } }

        // copy of an asset (not a GameObject or component) for Instantiate
        internal virtual Object CloneAsset()
        {
            var o = (Object)MemberwiseClone();
            o.m_InstanceID = --s_NextId;
            return o;
        }

        public override string ToString() { return IsAlive ? name + " (" + GetType().FullName + ")" : "null"; }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return Same(this, (Object)other);
        }

        public override int GetHashCode() { return m_InstanceID; }

        static bool Same(Object a, Object b)
        {
            bool aNull = (object)a == null || !a.IsAlive;
            bool bNull = (object)b == null || !b.IsAlive;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator ==(Object a, Object b) { return Same(a, b); }
        public static bool operator !=(Object a, Object b) { return !Same(a, b); }

        public static void Destroy(Object obj)
        {
            if ((object)obj == null || !obj.IsAlive) return;
            Engine.QueueDestroy(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if ((object)obj == null || !obj.IsAlive) return;
            Engine.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.m_GameObject;
            if ((object)go == null) return;
            // Unity honours DontDestroyOnLoad only for a root GameObject or a component on one,
            // and warns otherwise; this stub marks the root of whatever object is passed.
            go.transform.root.gameObject.m_DontDestroyOnLoad = true;
        }

        public static Object Instantiate(Object original) { return Engine.Clone(original); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in Engine.FindActive(type)) return o;
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (Object o in Engine.FindActive(typeof(T))) list.Add((T)o);
            return list.ToArray();
        }
    }

    /// <summary>
    /// Unity also defines RequireReceiver = 0, which this enum lacks.
    /// </summary>
    public enum SendMessageOptions { DontRequireReceiver = 1 }
    public enum Space { World = 0, Self = 1 }

    [AttributeUsage(AttributeTargets.Field, Inherited = true)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field, Inherited = true)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
