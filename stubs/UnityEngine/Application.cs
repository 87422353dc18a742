// Stand-in for UnityEngine.Application: level loading through the host's scene builder, and URLs (printed only).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        // Set by the host: builds the named scene's root objects.
        public static Action<string> SceneBuilder;

        private static string _loadedLevelName = "";
        private static List<string> _levels = new List<string>();
        private static string _pending;
        private static List<AsyncOperation> _waiting = new List<AsyncOperation>();

        public static int loadedLevel
        {
            get { return _levels.IndexOf(_loadedLevelName); }
        }

        // Within a frame the level loads at its end (as in Unity); outside a frame at once.
        public static void LoadLevel(string name)
        {
            _pending = name;
            if (!Engine._inFrame)
            {
                LoadPending();
            }
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            op._done = false;
            _waiting.Add(op);
            LoadLevel(name);
            return op;
        }

        // Destroys every root object not marked DontDestroyOnLoad, builds the scene and sends OnLevelWasLoaded.
        internal static void LoadPending()
        {
            if (_pending == null)
            {
                return;
            }
            string name = _pending;
            _pending = null;
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (go.transform.parent == null && !go._dontDestroyOnLoad)
                {
                    Engine.DestroyNow(go);
                }
            }
            _loadedLevelName = name;
            if (!_levels.Contains(name))
            {
                _levels.Add(name);
            }
            if (SceneBuilder != null)
            {
                SceneBuilder(name);
            }
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (go.activeInHierarchy)
                {
                    go.SendMessage("OnLevelWasLoaded", loadedLevel, SendMessageOptions.DontRequireReceiver);
                }
            }
            foreach (AsyncOperation op in _waiting)
            {
                op._done = true;
            }
            _waiting.Clear();
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }
    }
}
