// Stand-in for UnityEngine.Component: something attached to a GameObject; forwards to its object.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Unity always attaches a component to a GameObject, but this stub allows none. Then transform
    /// gives null, name uses the object's own name, and the GetComponent calls throw.
    /// </summary>
    public class Component : Object
    {
        internal GameObject _gameObject;

        public GameObject gameObject
        {
            get { return _gameObject; }
        }

        public Transform transform
        {
            get { return _gameObject != null ? _gameObject.transform : null; }
        }

        public override string name
        {
            get { return _gameObject != null ? _gameObject.name : base.name; }
            set
            {
                if (_gameObject != null)
                {
                    _gameObject.name = value;
                }
                else
                {
                    base.name = value;
                }
            }
        }

        public Animation animation
        {
            get { return _gameObject.GetComponent<Animation>(); }
        }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return _gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return _gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return _gameObject.GetComponentInParent<T>();
        }

    }
}
