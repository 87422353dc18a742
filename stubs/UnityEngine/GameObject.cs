// Stand-in for UnityEngine.GameObject: a named node carrying a Transform and components, with its active state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;
        internal bool _isAsset;
        internal bool _dontDestroyOnLoad;
        private Transform _transform;

        /// <summary>
        /// Any string can be stored here; Unity's tag setter throws when the tag is not defined in
        /// the project.
        /// </summary>
        public string tag = "Untagged";
        /// <summary>
        /// Any int can be stored here; Unity logs an error for a layer outside 0 to 31.
        /// </summary>
        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            _isAsset = asset;
            _transform = new Transform();
            _transform._gameObject = this;
            _components.Add(_transform);
            Engine.Register(this);
        }

        public Transform transform
        {
            get { return _transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return !_destroyed && ActiveInTree && !_transform.root.gameObject._isAsset; }
        }

        // Active up to the root, whether or not the root is a loaded asset.
        internal bool ActiveInTree
        {
            get
            {
                Transform p = _transform.parent;
                return _activeSelf && (p == null || p.gameObject.ActiveInTree);
            }
        }

        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            if (value == _activeSelf)
            {
                return;
            }
            bool was = activeInHierarchy;
            _activeSelf = value;
            Engine.ActiveChanged(this, was);
        }

        public Animation animation
        {
            get { return GetComponent<Animation>(); }
        }

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform))
            {
                return _transform;
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c._gameObject = this;
            _components.Add(c);
            Engine.ComponentAdded(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in _components)
            {
                if (!c._destroyed && type.IsInstanceOfType(c))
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

        public Component GetComponent(string type)
        {
            foreach (Component c in _components)
            {
                if (!c._destroyed && (c.GetType().Name == type || c.GetType().FullName == type))
                {
                    return c;
                }
            }
            return null;
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            foreach (Component c in _components)
            {
                if (!c._destroyed && type.IsInstanceOfType(c))
                {
                    list.Add(c);
                }
            }
            return list.ToArray();
        }

        public T[] GetComponents<T>()
        {
            return Cast<T>(GetComponents(typeof(T)));
        }

        public Component GetComponentInChildren(Type type)
        {
            Component[] all = GetComponentsInChildren(type, false);
            return all.Length > 0 ? all[0] : null;
        }

        public T GetComponentInChildren<T>()
        {
            return (T)(object)GetComponentInChildren(typeof(T));
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> list = new List<Component>();
            Collect(type, includeInactive, list);
            return list.ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Cast<T>(GetComponentsInChildren(typeof(T), includeInactive));
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        private void Collect(Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !ActiveInTree)
            {
                return;
            }
            list.AddRange(GetComponents(type));
            foreach (Transform child in _transform._children.ToArray())
            {
                child.gameObject.Collect(type, includeInactive, list);
            }
        }

        public T GetComponentInParent<T>()
        {
            // The walk also looks at inactive parents and at this object when it is inactive,
            // while Unity's default call returns only components on active GameObjects.
            for (Transform t = _transform; t != null; t = t.parent)
            {
                Component c = t.gameObject.GetComponent(typeof(T));
                if (c != null)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        private static T[] Cast<T>(Component[] all)
        {
            T[] result = new T[all.Length];
            for (int i = 0; i < all.Length; i++)
            {
                result[i] = (T)(object)all[i];
            }
            return result;
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        // Calls the named method (public or not) on every MonoBehaviour of this object; every caller passes
        // DontRequireReceiver, so nothing is logged when none receives it.
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            // The options argument is never read; Unity logs an error under RequireReceiver when
            // no script on the object has the method.
            if (activeInHierarchy)
            {
                foreach (Component c in _components.ToArray())
                {
                    if (c is MonoBehaviour && !c._destroyed)
                    {
                        Engine.CallMethod(c, methodName, value, true);
                    }
                }
            }
        }

    }
}
