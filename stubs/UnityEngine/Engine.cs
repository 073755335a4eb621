// Stand-in for the Unity engine: the engine's inner loop (objects, life cycle, messages, coroutines, destroy, Instantiate, scene loads, inspector fill).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    internal static class Engine
    {
        const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<Object> s_DestroyQueue = new List<Object>();
        internal static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        internal static string s_ActiveScene = "";
        internal static string s_PendingScene;
        static List<Component> s_Placed;     // components placed by the running scene build
        internal static int s_AssetDepth;    // > 0 while a prefab template is built
        static readonly Dictionary<(Type, string), MethodInfo> s_Messages = new Dictionary<(Type, string), MethodInfo>();

        // ---- objects ----

        internal static void Register(GameObject go)
        {
            if (s_AssetDepth > 0) go.m_IsAsset = true;
            else s_Objects.Add(go);
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            for (int i = 0; i < s_Objects.Count; i++)
                if (!s_Objects[i].m_Destroyed) yield return s_Objects[i];
        }

        // active objects of a type (GameObjects, or components on active GameObjects)
        internal static IEnumerable<Object> FindActive(Type type)
        {
            foreach (GameObject go in LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.m_Components.ToArray())
                    if (c.IsAlive && type.IsInstanceOfType(c)) yield return c;
            }
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("AddComponent asking for invalid type " + type);
                return null;
            }
            if (type == typeof(Transform)) return go.m_Transform;
            // Only RequireComponent is honoured. A type marked DisallowMultipleComponent can be
            // added twice in this stub, where Unity refuses the second copy and logs an error.
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (go.GetComponent(rc.m_Type0) == null) AddComponent(go, rc.m_Type0);
            Component c = Create(type);
            c.m_GameObject = go;
            go.m_Components.Add(c);
            if (go.m_IsAsset) return c;
            var mb = c as MonoBehaviour;
            if (mb != null) s_Behaviours.Add(mb);
            if (s_Placed != null)
            {
                s_Placed.Add(c);
                if (mb != null) mb.m_Pending = true;
            }
            else if (mb != null) Refresh(mb);
            return c;
        }

        static Component Create(Type type)
        {
            try { return (Component)Activator.CreateInstance(type, true); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        // ---- life cycle ----

        // Brings a behaviour's Awake/OnEnable/OnDisable up to date with its object's state.
        internal static void Refresh(MonoBehaviour mb)
        {
            if (!mb.IsAlive || mb.m_Pending || mb.m_GameObject.m_IsAsset) return;
            bool active = mb.m_GameObject.activeInHierarchy;
            if (active && !mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Call(mb, "Awake");
                if (!mb.IsAlive) return;
                active = mb.m_GameObject.activeInHierarchy;
            }
            bool on = active && mb.m_Enabled;
            if (on && !mb.m_EnableSent) { mb.m_EnableSent = true; Call(mb, "OnEnable"); }
            else if (!on && mb.m_EnableSent) { mb.m_EnableSent = false; Call(mb, "OnDisable"); }
            if (!mb.m_GameObject.activeInHierarchy) StopCoroutines(mb, co => true);
        }

        internal static void RefreshTree(GameObject go)
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject g in go.m_Transform.Tree())
                foreach (Component c in g.m_Components)
                    if (c is MonoBehaviour mb) list.Add(mb);
            foreach (MonoBehaviour mb in list) Refresh(mb);
        }

        static MethodInfo Message(Type type, string name)
        {
            if (s_Messages.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(AllInstance))
                    if (mi.Name == name && mi.GetParameters().Length == 0) { m = mi; break; }
            s_Messages[(type, name)] = m;
            return m;
        }

        static object Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = Message(mb.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(mb, null); }
            catch (TargetInvocationException e) { Report(e.InnerException, mb, name); }
            return null;
        }

        // Exceptions in the scripts' callbacks are printed (always, to standard error) and the frame goes on, as in Unity.
        static void Report(Exception e, Object where, string method)
        {
            Console.Error.WriteLine("Exception in " + (where == null ? "" : where.GetType().Name + ".") + method + ": " + e);
        }

        // ---- messages ----

        internal static MethodInfo FindMethod(Type type, string name, object arg)
        {
            MethodInfo none = null, one = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(AllInstance))
                {
                    if (mi.Name != name) continue;
                    ParameterInfo[] ps = mi.GetParameters();
                    if (ps.Length == 0 && none == null) none = mi;
                    else if (ps.Length == 1 && one == null && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) one = mi;
                }
            return arg != null ? one ?? none : none ?? one;
        }

        internal static object InvokeMethod(object target, MethodInfo m, object arg)
        {
            try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        // SendMessage to one object: every MonoBehaviour on it with a method of that name.
        internal static void Deliver(GameObject go, string name, object arg)
        {
            if (!go.IsAlive || !go.activeInHierarchy) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || !mb.IsAlive) continue;
                MethodInfo m = FindMethod(mb.GetType(), name, arg);
                if (m == null) continue;
                try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); }
                catch (TargetInvocationException e) { Report(e.InnerException, mb, name); }
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (!owner.IsAlive || !owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_Owner = owner, m_MethodName = methodName };
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Advance(co);
            return co;
        }

        // Runs the coroutine up to its next yield and notes what it waits for.
        static void Advance(Coroutine co)
        {
            co.m_WaitFor = null;
            while (!co.m_Done)
            {
                IEnumerator e = co.m_Stack.Peek();
                bool moved;
                try { moved = e.MoveNext(); }
                catch (Exception ex) { Report(ex, co.m_Owner, "coroutine " + (co.m_MethodName ?? e.GetType().Name)); co.m_Done = true; return; }
                if (co.m_Done) return;
                if (!moved)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0) co.m_Done = true;
                    continue;
                }
                object y = e.Current;
                co.m_WaitFrame = Time.s_FrameCount;
                co.m_ResumeTime = 0;
                if (y is IEnumerator nested) { co.m_Stack.Push(nested); continue; }
                if (y is Coroutine other) { if (other.m_Done) continue; co.m_WaitFor = other; return; }
                if (y is WaitForSeconds w) { co.m_ResumeTime = Time.s_Time + w.m_Seconds; return; }
                if (y is WaitForEndOfFrame) { co.m_EndOfFrame = true; return; }
                return;   // null or anything else: next frame
            }
        }

        static bool Ready(Coroutine co)
        {
            if (co.m_EndOfFrame) return false;
            if (co.m_WaitFor != null) return co.m_WaitFor.m_Done;
            return Time.s_FrameCount > co.m_WaitFrame && Time.s_Time >= co.m_ResumeTime - 1e-6;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                if (!co.m_Owner.IsAlive || !co.m_Owner.m_GameObject.activeInHierarchy) { co.m_Done = true; continue; }
                if (endOfFrame) { if (!co.m_EndOfFrame) continue; co.m_EndOfFrame = false; }
                else if (!Ready(co)) continue;
                Advance(co);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine co in s_Coroutines)
                if (co.m_Owner == (object)owner && !co.m_Done && which(co)) co.m_Done = true;
        }

        // ---- destroy ----

        internal static void QueueDestroy(Object obj)
        {
            s_DestroyQueue.Add(obj);
        }

        static void ProcessDestroyQueue()
        {
            var due = new List<Object>(s_DestroyQueue);
            s_DestroyQueue.Clear();
            foreach (Object o in due) if (o.IsAlive) DestroyNow(o);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go) DestroyTree(go);
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.m_EnableSent) { mb.m_EnableSent = false; Call(mb, "OnDisable"); }
                    if (mb.m_Awoken) Call(mb, "OnDestroy");
                    StopCoroutines(mb, co => true);
                }
                c.m_GameObject?.m_Components.RemoveAll(x => ReferenceEquals(x, c));
                c.m_Destroyed = true;
            }
            else obj.m_Destroyed = true;
        }

        static void DestroyTree(GameObject root)
        {
            if (root.m_Destroyed) return;
            var objects = new List<GameObject>(root.m_Transform.Tree());
            var behaviours = new List<MonoBehaviour>();
            foreach (GameObject g in objects)
                foreach (Component c in g.m_Components)
                    if (c is MonoBehaviour mb && !mb.m_Destroyed) behaviours.Add(mb);
            foreach (MonoBehaviour mb in behaviours)
                if (mb.m_EnableSent) { mb.m_EnableSent = false; Call(mb, "OnDisable"); }
            foreach (MonoBehaviour mb in behaviours)
                if (mb.m_Awoken) Call(mb, "OnDestroy");
            foreach (MonoBehaviour mb in behaviours) StopCoroutines(mb, co => true);
            root.m_Transform.SetParentRaw(null);
            foreach (GameObject g in objects)
            {
                g.m_Destroyed = true;
                foreach (Component c in g.m_Components) c.m_Destroyed = true;
            }
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original)
        {
            if ((object)original == null || !original.IsAlive) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.m_GameObject;
            if ((object)src == null)
            {
                Object copy = original.CloneAsset();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CopyTree(src, map, pairs);
            root.m_Name = src.m_Name + "(Clone)";
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);

            if (s_Placed != null)
            {
                foreach (var p in pairs)
                {
                    s_Placed.Add(p.Value);
                    if (p.Value is MonoBehaviour mb) mb.m_Pending = true;
                }
            }
            else
                foreach (var p in pairs)
                    if (p.Value is MonoBehaviour mb) Refresh(mb);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var go = new GameObject(src.m_Name);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            Transform st = src.m_Transform, t = go.m_Transform;
            t.m_LocalPosition = st.m_LocalPosition; t.m_LocalRotation = st.m_LocalRotation; t.m_LocalScale = st.m_LocalScale;
            map[src] = go;
            map[st] = t;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || !c.IsAlive) continue;
                Component n = Create(c.GetType());
                n.m_GameObject = go;
                go.m_Components.Add(n);
                if (c is Behaviour b) ((Behaviour)n).m_Enabled = b.m_Enabled;
                if (n is MonoBehaviour mb) s_Behaviours.Add(mb);
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (Transform child in st.m_Children)
                CopyTree(child.m_GameObject, map, pairs).m_Transform.SetParentRaw(t);
            return go;
        }

        static bool IsEngineBase(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(object);
        }

        internal static bool NotSerialized(FieldInfo f) { return f.IsDefined(typeof(NonSerializedAttribute), false); }

        static bool IsSerialized(FieldInfo f)
        {
            return !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !NotSerialized(f) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));
        }

        static readonly object Skip = new object();

        // Copies what Unity would: the serialized fields of the game's scripts; all fields of the stand-ins' own components.
        // References to objects inside the copied hierarchy point at their copies.
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && !IsEngineBase(t); t = t.BaseType)
            {
                bool all = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(AllInstance))
                {
                    if (f.IsInitOnly || NotSerialized(f) || (!all && !IsSerialized(f))) continue;
                    object v = CopyValue(f.GetValue(src), map, all, 0);
                    if (v != Skip) f.SetValue(dst, v);
                }
            }
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, bool all, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
            Type type = v.GetType();
            if (type.IsValueType || v is string) return v;
            // Values nested deeper than depth 7 are dropped in this stub, whereas Unity's
            // serializer goes down to a depth limit of 10 before it stops and warns.
            if (depth > 7) return Skip;
            if (v is Array a)
            {
                var r = Array.CreateInstance(type.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { object e = CopyValue(a.GetValue(i), map, all, depth + 1); if (e != Skip) r.SetValue(e, i); }
                return r;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var src = (IList)v;
                var r = (IList)Activator.CreateInstance(type);
                foreach (object item in src) { object e = CopyValue(item, map, all, depth + 1); r.Add(e == Skip ? null : e); }
                return r;
            }
            bool serializable = type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly;
            if (serializable && !typeof(Delegate).IsAssignableFrom(type))
            {
                object r = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(type, true)
                    : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(AllInstance))
                    {
                        if (f.IsInitOnly || NotSerialized(f) || (!all && !IsSerialized(f))) continue;
                        object e = CopyValue(f.GetValue(v), map, all, depth + 1);
                        if (e != Skip) f.SetValue(r, e);
                    }
                return r;
            }
            return all ? v : Skip;
        }

        // ---- inspector fill ----

        // Null serialized reference fields of a placed script get blank placeholders, as a scene file would give them.
        // Only fields of the game's own scripts are filled, and only with stand-in types (the game's types stay null).
        internal static void Fill(Component c)
        {
            if (!c.IsAlive) return;
            for (Type t = c.GetType(); t != null && !IsEngineBase(t); t = t.BaseType)
            {
                if (t.Assembly == typeof(Object).Assembly) continue;
                foreach (FieldInfo f in t.GetFields(AllInstance))
                {
                    if (!IsSerialized(f) || f.IsDefined(typeof(HideInInspector), true)) continue;
                    Type ft = f.FieldType;
                    object v = f.GetValue(c);
                    if (typeof(Object).IsAssignableFrom(ft))
                    {
                        if (v == null) { Object p = Placeholder(ft, f.Name, c.m_GameObject); if ((object)p != null) f.SetValue(c, p); }
                    }
                    else if (ft.IsArray && typeof(Object).IsAssignableFrom(ft.GetElementType()))
                    {
                        if (v == null) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                        else
                        {
                            var a = (Array)v;
                            for (int i = 0; i < a.Length; i++)
                                if (a.GetValue(i) == null) a.SetValue(Placeholder(ft.GetElementType(), f.Name + i, c.m_GameObject), i);
                        }
                    }
                    else if (v == null && ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)
                             && typeof(Object).IsAssignableFrom(ft.GetGenericArguments()[0]))
                        f.SetValue(c, Activator.CreateInstance(ft));
                }
            }
        }

        static Object Placeholder(Type type, string name, GameObject owner)
        {
            if (type.Assembly != typeof(Object).Assembly) return null;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract || IsEngineBase(type)) return null;
                var child = new GameObject(name);
                child.m_Transform.SetParentRaw(owner.m_Transform);
                if (type == typeof(GameObject)) return child;
                return child.AddComponent(type);
            }
            if (type.IsAbstract || type == typeof(Object)) return null;
            if (type == typeof(Texture2D)) return new Texture2D(2, 2) { name = name };
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }

        // ---- scenes and frames ----

        internal static void LoadSceneNow(string name)
        {
            if (!s_Scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered (StandIn.RegisterScene).");
                return;
            }
            foreach (GameObject go in new List<GameObject>(LiveObjects()))
                if (go.m_Transform.m_Parent == null && !go.m_DontDestroyOnLoad) DestroyTree(go);
            s_ActiveScene = name;
            Time.s_LevelLoadTime = Time.s_Time;
            Build(build);
        }

        // Runs a scene build; the placed scripts get their fill, then Awake/OnEnable, once the build is done.
        static void Build(Action build)
        {
            var placed = s_Placed = new List<Component>();
            try
            {
                build();
                int n = placed.Count;
                for (int i = 0; i < n; i++) Fill(placed[i]);
            }
            finally
            {
                s_Placed = null;
                foreach (Component c in placed) if (c is MonoBehaviour mb) mb.m_Pending = false;
            }
            foreach (Component c in placed) if (c is MonoBehaviour mb) Refresh(mb);
        }

        internal static void Step(float dt)
        {
            Time.Advance(dt);
            StandIn.RaiseFrameStart();
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (!mb.IsAlive || !mb.m_EnableSent || mb.m_Started) continue;
                mb.m_Started = true;
                if (Call(mb, "Start") is IEnumerator routine) StartCoroutine(mb, routine, "Start");
            }
            // Unlike Unity's frame loop, no FixedUpdate or physics step runs between Start and
            // Update. OnGUI below is called once per frame, while Unity calls it once for each GUI
            // event, often several times a frame.
            RunPhase("Update");
            RunCoroutines(false);
            RunPhase("LateUpdate");
            RunPhase("OnGUI");
            RunCoroutines(true);
            StandIn.RaiseFrameEnd();
            ProcessDestroyQueue();
            if (s_PendingScene != null)
            {
                string scene = s_PendingScene;
                s_PendingScene = null;
                LoadSceneNow(scene);
            }
            Compact();
        }

        static void RunPhase(string message)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (mb.IsAlive && mb.m_EnableSent && mb.m_Started && Message(mb.GetType(), message) != null) Call(mb, message);
        }

        static void Compact()
        {
            s_Objects.RemoveAll(g => g.m_Destroyed);
            s_Behaviours.RemoveAll(b => !b.IsAlive);
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        internal static void Reset()
        {
            s_PendingScene = null;
            foreach (GameObject go in new List<GameObject>(LiveObjects()))
                if (go.m_Transform.m_Parent == null) DestroyTree(go);
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_DestroyQueue.Clear();
            s_ActiveScene = "";
            Time.Reset();
        }
    }
}
