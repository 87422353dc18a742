// Stand-in for UnityEngine.Resources: loads from RootPath (default: the nearest Assets/Resources above the current
// directory): text files as TextAsset, prefabs listed in prefabs.txt built with their components, anything else as a
// blank placeholder of the asked type. In prefabs.txt, "field=Type" gives the blank child wired to a GameObject field
// that component too, "field:Method" gives it a UIButtonMessage that calls Method on the prefab's root (the
// button wiring a scene's inspector holds; with no such field, a blank child button of that name; on a tween field,
// Method of its script gets the root when the tween ends), "field*N" fills an empty list field with N children carrying its type,
// "field#XxY" gives the child a grid of cells named "x_y", and "field@x,y,z,pitch" places it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        public static string RootPath;

        private static Dictionary<string, Object> _loaded = new Dictionary<string, Object>();
        private static Dictionary<string, string[]> _prefabs;

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string p = path.Replace('\\', '/').TrimStart('/');
            string key = p + "|" + systemTypeInstance.FullName;
            Object found;
            if (_loaded.TryGetValue(key, out found) && found != null)
            {
                return found;
            }
            found = Find(p, systemTypeInstance);
            _loaded[key] = found;
            return found;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation();
        }

        private static Object Find(string path, Type type)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            bool objectType = type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type);
            string[] components;
            if (objectType && Prefabs().TryGetValue(path, out components))
            {
                GameObject prefab = BuildPrefab(name, components);
                return type == typeof(GameObject) || type == typeof(Object) ? (Object)prefab : prefab.GetComponent(type);
            }
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                foreach (string ext in new string[] { ".xml", ".txt" })
                {
                    string file = Path.Combine(Root(), path + ext);
                    if (File.Exists(file))
                    {
                        TextAsset text = new TextAsset(File.ReadAllText(file));
                        text.name = name;
                        return text;
                    }
                }
                if (type == typeof(TextAsset))
                {
                    return null;
                }
            }
            if (objectType)
            {
                GameObject blank = new GameObject(name, true);
                return type == typeof(GameObject) || type == typeof(Object) ? (Object)blank : blank.AddComponent(type);
            }
            Object placeholder = (Object)Activator.CreateInstance(type, true);
            placeholder.name = name;
            return placeholder;
        }

        private static string Root()
        {
            if (RootPath == null)
            {
                for (DirectoryInfo d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
                {
                    string candidate = Path.Combine(d.FullName, "Assets", "Resources");
                    if (Directory.Exists(candidate))
                    {
                        RootPath = candidate;
                        break;
                    }
                }
            }
            return RootPath ?? "Assets/Resources";
        }

        // prefabs.txt: one prefab a line, its path then the type names of its root's components.
        private static Dictionary<string, string[]> Prefabs()
        {
            if (_prefabs == null)
            {
                _prefabs = new Dictionary<string, string[]>();
                string file = Path.Combine(Root(), "prefabs.txt");
                if (File.Exists(file))
                {
                    foreach (string line in File.ReadAllLines(file))
                    {
                        string[] parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                        if (parts.Length > 0 && !parts[0].StartsWith("#"))
                        {
                            string[] types = new string[parts.Length - 1];
                            Array.Copy(parts, 1, types, 0, types.Length);
                            _prefabs[parts[0].TrimStart('/')] = types;
                        }
                    }
                }
            }
            return _prefabs;
        }

        private static GameObject BuildPrefab(string name, string[] components)
        {
            GameObject go = new GameObject(name, true);
            Dictionary<string, string> childTypes = new Dictionary<string, string>();
            foreach (string typeName in components)
            {
                if (typeName.Contains("=") || typeName.Contains(":") || typeName.Contains("*") || typeName.Contains("#") || typeName.Contains("@"))
                {
                    childTypes[typeName.Split('=', ':', '*', '#', '@')[0]] = typeName.Substring(typeName.Split('=', ':', '*', '#', '@')[0].Length);
                    continue;
                }
                Type t = Engine.FindType(typeName);
                if (t == null || !typeof(Component).IsAssignableFrom(t))
                {
                    Debug.LogWarning("prefabs.txt: unknown component " + typeName);
                    continue;
                }
                go.AddComponent(t);
            }
            Wire(go, 0, childTypes);
            // "name:Method" (or "child/name:Method") with no such object: a blank child button of that name calling
            // Method on the root (or on that child).
            foreach (KeyValuePair<string, string> button in childTypes)
            {
                int slash = button.Key.LastIndexOf('/');
                Transform parent = slash < 0 ? go.transform : go.transform.Find(button.Key.Substring(0, slash));
                if (button.Value.StartsWith(":") && go.transform.Find(button.Key) == null)
                {
                    GameObject child = new GameObject(button.Key.Substring(slash + 1), true);
                    child.transform.SetParentRaw(parent);
                    child._isAsset = false;
                    AddButtonMessage(child, parent.gameObject, button.Value);
                }
            }
            return go;
        }

        // "field:Method": the child's UIButtonMessage calls Method on the target.
        private static void AddButtonMessage(GameObject child, GameObject target, string childType)
        {
            Component message = child.AddComponent(Engine.FindType("UIButtonMessage"));
            message.GetType().GetField("target").SetValue(message, target);
            message.GetType().GetField("functionName").SetValue(message, childType.Substring(1));
        }

        // Each null public or [SerializeField] GameObject/Component field of the game's scripts gets a blank child
        // named after the field, carrying that component (fields of the engine and plugin stand-ins are left alone).
        private static void Wire(GameObject go, int depth, Dictionary<string, string> childTypes)
        {
            foreach (Component c in go._components.ToArray())
            {
                foreach (FieldInfo f in Engine.SerializedFields(c.GetType()))
                {
                    Type t = f.FieldType;
                    string asm = f.DeclaringType.Assembly.GetName().Name;
                    bool wired = t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
                    string count;
                    if (t.IsGenericType && childTypes.TryGetValue(f.Name, out count) && count.StartsWith("*") && f.GetValue(c) != null)
                    {
                        // "field*N": a list field of objects or of a component type gets N blank children (carrying it).
                        for (int i = 0; i < int.Parse(count.Substring(1)); i++)
                        {
                            GameObject item = new GameObject(f.Name + i, true);
                            item.transform.SetParentRaw(go.transform);
                            item._isAsset = false;
                            ((System.Collections.IList)f.GetValue(c)).Add(t.GetGenericArguments()[0] == typeof(GameObject) ? (object)item : item.AddComponent(t.GetGenericArguments()[0]));
                            Wire(item, depth + 1, new Dictionary<string, string>());
                        }
                        continue;
                    }
                    if (!wired || asm == "UnityEngine" || asm == "Plugins" || !ReferenceEquals(f.GetValue(c), null))
                    {
                        continue;
                    }
                    GameObject child = new GameObject(f.Name, true);
                    child.transform.SetParentRaw(go.transform);
                    child._isAsset = false;
                    Component part = t == typeof(GameObject) ? null : child.AddComponent(t);
                    string childType;
                    if (childTypes.TryGetValue(f.Name, out childType) && childType.StartsWith("="))
                    {
                        child.AddComponent(Engine.FindType(childType.Substring(1)));
                    }
                    else if (childTypes.TryGetValue(f.Name, out childType) && childType.StartsWith("@"))
                    {
                        // "field@x,y,z,pitch": the child stands there, turned down by pitch degrees.
                        float[] v = Array.ConvertAll(childType.Substring(1).Split(','), delegate(string n) { return float.Parse(n, System.Globalization.CultureInfo.InvariantCulture); });
                        child.transform.localPosition = new Vector3(v[0], v[1], v[2]);
                        child.transform.localEulerAngles = new Vector3(v[3], 0f, 0f);
                    }
                    else if (childTypes.TryGetValue(f.Name, out childType) && childType.StartsWith("#"))
                    {
                        // "field#XxY": the child holds a grid of cells named "x_y", 4 apart, rows going back.
                        string[] size = childType.Substring(1).Split('x');
                        for (int x = 0; x < int.Parse(size[0]); x++)
                        {
                            for (int y = 0; y < int.Parse(size[1]); y++)
                            {
                                GameObject cell = new GameObject(x + "_" + y, true);
                                cell.transform.SetParentRaw(child.transform);
                                cell._isAsset = false;
                                cell.transform.localPosition = new Vector3(x * 4f, 0f, -y * 4f);
                            }
                        }
                    }
                    else if (childTypes.TryGetValue(f.Name, out childType) && part != null && part.GetType().GetField("onFinished") != null)
                    {
                        // "field:Method" on a tween: when it ends, Method of the script holding the field gets the root.
                        object finished = Activator.CreateInstance(Engine.FindType("EventDelegate"), c, childType.Substring(1));
                        finished.GetType().GetField("parameter").SetValue(finished, go.transform.root.gameObject);
                        ((System.Collections.IList)part.GetType().GetField("onFinished").GetValue(part)).Add(finished);
                    }
                    else if (depth == 0 && childTypes.TryGetValue(f.Name, out childType))
                    {
                        AddButtonMessage(child, go.transform.root.gameObject, childType);
                    }
                    f.SetValue(c, t == typeof(GameObject) ? (object)child : part);
                    if (depth < 3)
                    {
                        Wire(child, depth + 1, childTypes);
                    }
                }
            }
        }
    }
}
