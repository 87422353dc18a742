// Stand-in for Unity's player loop (no Unity type of this name): the host drives it one Frame at a time; it runs the
// lifecycle messages, coroutines, Invoke timers and end-of-frame destroys of every object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
            public float rate;
        }

        private class PendingDestroy
        {
            public Object target;
            public float time;
        }

        private static List<GameObject> _objects = new List<GameObject>();
        private static List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        private static List<Coroutine> _coroutines = new List<Coroutine>();
        private static List<Timer> _timers = new List<Timer>();
        private static List<PendingDestroy> _destroys = new List<PendingDestroy>();
        private static Dictionary<string, Type> _types = new Dictionary<string, Type>();
        internal static bool _inFrame;

        // Advances Time by deltaTime, then runs pending Start, Update, coroutines, Invokes, LateUpdate and the frame's destroys.
        public static void Frame(float deltaTime)
        {
            _inFrame = true;
            try
            {
                // Frame never calls FixedUpdate, which Unity calls on its own fixed timestep, so
                // scripts that rely on it never get that call in this stub.
                Time.Advance(deltaTime);
                RunStarts();
                foreach (MonoBehaviour b in _behaviours.ToArray())
                {
                    if (b._started && b.isActiveAndEnabled && !b._destroyed)
                    {
                        CallMethod(b, "Update", null, false);
                    }
                }
                foreach (Coroutine c in _coroutines.ToArray())
                {
                    if (!c.Finished && c.Ready)
                    {
                        Step(c);
                    }
                }
                _coroutines.RemoveAll(c => c.Finished);
                foreach (Timer t in _timers.ToArray())
                {
                    if (!_timers.Contains(t) || t.time > Time.time)
                    {
                        continue;
                    }
                    if (t.owner == null)
                    {
                        _timers.Remove(t);
                        continue;
                    }
                    if (t.rate >= 0f)
                    {
                        t.time += Math.Max(t.rate, 0.0001f);
                    }
                    else
                    {
                        _timers.Remove(t);
                    }
                    CallMethod(t.owner, t.method, null, false);
                }
                foreach (MonoBehaviour b in _behaviours.ToArray())
                {
                    if (b._started && b.isActiveAndEnabled && !b._destroyed)
                    {
                        CallMethod(b, "LateUpdate", null, false);
                    }
                }
                foreach (PendingDestroy d in _destroys.ToArray())
                {
                    if (d.time <= Time.time)
                    {
                        _destroys.Remove(d);
                        DestroyNow(d.target);
                    }
                }
                Application.LoadPending();
            }
            finally
            {
                _inFrame = false;
            }
        }

        private static void RunStarts()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour b in _behaviours.ToArray())
                {
                    if (!b._started && b._awoken && b.isActiveAndEnabled && !b._destroyed)
                    {
                        b._started = true;
                        any = true;
                        CallMethod(b, "Start", null, false);
                    }
                }
                if (!any)
                {
                    return;
                }
            }
        }

        internal static void Register(GameObject go)
        {
            _objects.Add(go);
        }

        // Live objects of the scene (not loaded assets), in creation order.
        internal static List<GameObject> SceneObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in _objects)
            {
                if (!go._destroyed && !go.transform.root.gameObject._isAsset)
                {
                    list.Add(go);
                }
            }
            return list;
        }

        internal static void ComponentAdded(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null)
            {
                return;
            }
            _behaviours.Add(b);
            if (c.gameObject.activeInHierarchy)
            {
                Wake(b);
            }
        }

        private static void Wake(MonoBehaviour b)
        {
            if (!b._awoken)
            {
                b._awoken = true;
                CallMethod(b, "Awake", null, false);
            }
            if (b._enabled && !b._destroyed && b.gameObject.activeInHierarchy)
            {
                CallMethod(b, "OnEnable", null, false);
            }
        }

        // Runs Awake/OnEnable or OnDisable over the subtree of go when its active-in-hierarchy state changed.
        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now != wasActive)
            {
                Propagate(go, now);
            }
        }

        private static void Propagate(GameObject go, bool active)
        {
            foreach (Component c in go._components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || b._destroyed)
                {
                    continue;
                }
                if (active)
                {
                    Wake(b);
                }
                else
                {
                    StopCoroutines(b);
                    if (b._enabled)
                    {
                        CallMethod(b, "OnDisable", null, false);
                    }
                }
            }
            foreach (Transform child in go.transform._children.ToArray())
            {
                if (child.gameObject._activeSelf)
                {
                    Propagate(child.gameObject, active);
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour m = b as MonoBehaviour;
            if (m == null || m._gameObject == null || !m._gameObject.activeInHierarchy)
            {
                return;
            }
            if (m._enabled)
            {
                Wake(m);
            }
            else
            {
                CallMethod(m, "OnDisable", null, false);
            }
        }

        internal static void QueueDestroy(Object obj, float t)
        {
            PendingDestroy d = new PendingDestroy();
            d.target = obj;
            d.time = Time.time + t;
            _destroys.Add(d);
        }

        // Destroys now: OnDisable and OnDestroy on the scripts, then the object and its children count as null.
        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            // A Transform falls through every branch below, so nothing happens to it; Unity also
            // refuses to destroy a Transform, but it logs an error telling you to destroy the
            // GameObject instead.
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            if (go != null)
            {
                if (go.activeInHierarchy)
                {
                    Propagate(go, false);
                }
                List<GameObject> tree = new List<GameObject>();
                Collect(go, tree);
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g._components.ToArray())
                    {
                        DestroyComponent(c, false);
                    }
                }
                go.transform.SetParentRaw(null);
                foreach (GameObject g in tree)
                {
                    g._destroyed = true;
                    _objects.Remove(g);
                }
            }
            else if (comp != null && !(comp is Transform))
            {
                DestroyComponent(comp, true);
                comp.gameObject._components.Remove(comp);
            }
            else if (comp == null)
            {
                obj._destroyed = true;
            }
        }

        private static void DestroyComponent(Component c, bool disable)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null)
            {
                if (disable && b._enabled && b.gameObject.activeInHierarchy)
                {
                    CallMethod(b, "OnDisable", null, false);
                }
                if (b._awoken)
                {
                    CallMethod(b, "OnDestroy", null, false);
                }
                _behaviours.Remove(b);
            }
            c._destroyed = true;
        }

        private static void Collect(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.transform._children)
            {
                Collect(child.gameObject, tree);
            }
        }

        // Instantiate: copies the hierarchy of a GameObject (or a Component's object) with every component's public and
        // [SerializeField] fields; references into the copied hierarchy are pointed at the copies. Other objects are copied shallowly.
        internal static Object Clone(Object original)
        {
            GameObject source = original as GameObject;
            if (source == null && original is Component)
            {
                source = ((Component)original).gameObject;
            }
            if (source == null)
            {
                // A copy of a non-GameObject object here shares every reference-type field with
                // the original, while Unity's Instantiate of such an asset copies its serialized
                // data.
                Object copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> sources = new List<Component>();
            GameObject root = CloneNode(source, null, map, sources);
            root.name = source.name + "(Clone)";
            foreach (Component c in sources)
            {
                CopyFields(c, (Component)map[c], map);
            }
            root._isAsset = false;
            if (root.activeInHierarchy)
            {
                Propagate(root, true);
            }
            return map[original];
        }

        private static GameObject CloneNode(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> sources)
        {
            GameObject go = new GameObject(src.name, parent == null);
            go.tag = src.tag;
            go.layer = src.layer;
            go._activeSelf = src._activeSelf;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            if (parent != null)
            {
                go.transform.SetParentRaw(parent);
            }
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (Component c in src._components)
            {
                if (c is Transform || c._destroyed)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy._gameObject = go;
                go._components.Add(copy);
                if (copy is Behaviour)
                {
                    ((Behaviour)copy)._enabled = ((Behaviour)c)._enabled;
                }
                if (copy is MonoBehaviour)
                {
                    _behaviours.Add((MonoBehaviour)copy);
                }
                map[c] = copy;
                sources.Add(c);
            }
            foreach (Transform child in src.transform._children)
            {
                CloneNode(child.gameObject, go.transform, map, sources);
            }
            return go;
        }

        private static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
            {
                f.SetValue(dst, Remap(f.GetValue(src), map, 0));
            }
        }

        // Public and [SerializeField] instance fields of the script classes (not of the engine's base classes).
        internal static List<FieldInfo> SerializedFields(Type type)
        {
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = f.IsPublic ? !f.IsDefined(typeof(NonSerializedAttribute), false) : f.IsDefined(typeof(SerializeField), true);
                    if (serialized && !f.IsInitOnly && Serializable(f.FieldType))
                    {
                        list.Add(f);
                    }
                }
            }
            return list;
        }

        // Types Unity keeps in a copy: not delegates, interfaces, object or generic collections other than List<T>.
        private static bool Serializable(Type t)
        {
            if (t.IsArray)
            {
                // A jagged array or a List of arrays passes this check because the element type is
                // tested again, whereas Unity does not serialize nested arrays or lists.
                return Serializable(t.GetElementType());
            }
            if (t.IsGenericType)
            {
                return t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
            }
            return !typeof(Delegate).IsAssignableFrom(t) && !t.IsInterface && t != typeof(object);
        }

        // A copied field value: references into the copied hierarchy go to the copies; arrays, lists and
        // [Serializable] classes are copied too.
        private static object Remap(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null || value is string || value.GetType().IsValueType || depth > 7)
            {
                return value;
            }
            Object o = value as Object;
            if (!ReferenceEquals(o, null))
            {
                Object copy;
                return map.TryGetValue(o, out copy) ? copy : value;
            }
            Type type = value.GetType();
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(copy.GetValue(i), map, depth + 1), i);
                }
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    list.Add(Remap(item, map, depth + 1));
                }
                return list;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type) && !type.IsGenericType)
            {
                object copy = _memberwiseClone.Invoke(value, null);
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        f.SetValue(copy, Remap(f.GetValue(value), map, depth + 1));
                    }
                }
                return copy;
            }
            // A class without [Serializable] falls through to this line, so the clone shares the
            // very same instance with the original; Unity does not copy such a field at all.
            return value;
        }

        private static readonly MethodInfo _memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine();
            c._owner = owner;
            c._routine = routine;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                c._done = true;
                return c;
            }
            Step(c);
            if (!c._done)
            {
                _coroutines.Add(c);
            }
            return c;
        }

        private static void Step(Coroutine c)
        {
            try
            {
                if (!c._routine.MoveNext())
                {
                    c._done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
                c._done = true;
                return;
            }
            object y = c._routine.Current;
            c._frame = Time.frameCount;
            if (y is WaitForSeconds)
            {
                c._until = Time.time + ((WaitForSeconds)y)._seconds;
            }
            else if (y is IEnumerator)
            {
                y = StartCoroutine(c._owner, (IEnumerator)y);
            }
            c._wait = y;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in _coroutines)
            {
                if (c._owner == owner)
                {
                    c._stopped = true;
                }
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            Timer t = new Timer();
            t.owner = owner;
            t.method = method;
            t.time = Time.time + time;
            t.rate = rate;
            _timers.Add(t);
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            _timers.RemoveAll(t => t.owner == owner && (method == null || t.method == method));
        }

        // Calls a method by name (public or not) with no argument, or with value when it takes one;
        // a method returning IEnumerator runs as a coroutine. Exceptions are logged, as Unity does.
        internal static bool CallMethod(Component target, string name, object value, bool allowArg)
        {
            MethodInfo method = FindMethod(target.GetType(), name, allowArg ? value : null, allowArg);
            if (method == null)
            {
                return false;
            }
            object[] args = new object[method.GetParameters().Length];
            if (args.Length == 1)
            {
                Type p = method.GetParameters()[0].ParameterType;
                args[0] = value != null || !p.IsValueType ? value : Activator.CreateInstance(p);
            }
            try
            {
                object result = method.Invoke(target, args);
                if (result is IEnumerator && target is MonoBehaviour)
                {
                    StartCoroutine((MonoBehaviour)target, (IEnumerator)result);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.ToString());
            }
            return true;
        }

        // The IEnumerator a named method returns (for StartCoroutine(string)).
        internal static IEnumerator CallRoutine(MonoBehaviour target, string name, object value)
        {
            MethodInfo method = FindMethod(target.GetType(), name, value, true);
            if (method == null || !typeof(IEnumerator).IsAssignableFrom(method.ReturnType))
            {
                return null;
            }
            object[] args = method.GetParameters().Length == 1 ? new object[] { value } : new object[0];
            return (IEnumerator)method.Invoke(target, args);
        }

        private static Dictionary<string, MethodInfo> _messages = new Dictionary<string, MethodInfo>();

        private static MethodInfo FindMethod(Type type, string name, object value, bool allowArg)
        {
            if (!allowArg)
            {
                MethodInfo cached;
                string key = type.AssemblyQualifiedName + "|" + name;
                if (!_messages.TryGetValue(key, out cached))
                {
                    cached = FindMethod(type, name, null, true);
                    cached = cached != null && cached.GetParameters().Length == 0 ? cached : null;
                    _messages[key] = cached;
                }
                return cached;
            }
            MethodInfo none = null;
            MethodInfo one = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    int n = m.GetParameters().Length;
                    if (n == 0 && none == null)
                    {
                        none = m;
                    }
                    else if (n == 1 && allowArg && one == null && (value == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
                    {
                        one = m;
                    }
                }
            }
            return value != null && one != null ? one : (none ?? one);
        }

        // A type by its name or full name, from every loaded assembly.
        internal static Type FindType(string name)
        {
            Type found;
            if (_types.TryGetValue(name, out found))
            {
                return found;
            }
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(name);
                if (t == null)
                {
                    Type[] types;
                    try
                    {
                        types = a.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        types = e.Types;
                    }
                    t = Array.Find(types, x => x != null && x.Name == name);
                }
                if (t != null)
                {
                    _types[name] = t;
                    return t;
                }
            }
            return null;
        }
    }
}
