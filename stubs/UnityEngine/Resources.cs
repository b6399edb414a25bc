// Stand-in for Unity's UnityEngine.Resources: loads from <output>/Resources/ (.prefab views here, other files through LoadOther).
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static partial class Resources
    {
        private static readonly Dictionary<string, GameObject> views = new Dictionary<string, GameObject>();
        private static readonly Dictionary<string, Type> componentTypes = new Dictionary<string, Type>();

        /// <summary>Loads a non-view asset (another part of the stand-in fills this).</summary>
        static partial void LoadOther(string path, Type type, ref Object result);

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
            bool wantsView = systemTypeInstance.IsAssignableFrom(typeof(GameObject)) || typeof(Component).IsAssignableFrom(systemTypeInstance);
            if (wantsView && File.Exists(file))
            {
                if (!views.TryGetValue(path, out GameObject view) || view == null)
                {
                    view = BuildView(JObject.Parse(File.ReadAllText(file)), null);
                    views[path] = view;
                }
                return systemTypeInstance.IsAssignableFrom(typeof(GameObject)) ? view : view.GetComponent(systemTypeInstance);
            }
            Object result = null;
            LoadOther(path, systemTypeInstance, ref result);
            return result;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation { isDone = true };
        }

        /// <summary>A view: {"name":..,"components":[type names],"children":[views],"active":bool}, out of the scene.</summary>
        private static GameObject BuildView(JObject json, Transform parent)
        {
            GameObject go = GameObject.CreateAsset((string)json["name"] ?? "GameObject");
            if (parent != null)
            {
                go.transform.SetParent(parent, false);
            }
            foreach (JToken name in json["components"] ?? new JArray())
            {
                Type type = ComponentType((string)name);
                if (type == null)
                {
                    Debug.LogError("Resources: no component type " + name);
                }
                else
                {
                    go.AddComponent(type);
                }
            }
            foreach (JToken child in json["children"] ?? new JArray())
            {
                BuildView((JObject)child, go.transform);
            }
            if (json["active"] != null && !(bool)json["active"])
            {
                go.SetActive(false);
            }
            return go;
        }

        /// <summary>A component type by full name, else by name in the global namespace, else under UnityEngine.</summary>
        private static Type ComponentType(string name)
        {
            if (componentTypes.TryGetValue(name, out Type found))
            {
                return found;
            }
            int best = 3;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (System.Reflection.ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type t in types)
                {
                    if (t == null || !typeof(Component).IsAssignableFrom(t))
                    {
                        continue;
                    }
                    int rank = t.FullName == name ? 0
                        : t.Name != name ? 3
                        : t.Namespace == null ? 1
                        : t.Namespace.StartsWith("UnityEngine") ? 2 : 3;
                    if (rank < best)
                    {
                        best = rank;
                        found = t;
                    }
                }
            }
            componentTypes[name] = found;
            return found;
        }
    }
}
