// Stand-in for Unity's UnityEngine.GameObject: a node of the scene with its components.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        /// <summary>Every GameObject in the scene (not the assets), in creation order.</summary>
        internal static readonly List<GameObject> scene = new List<GameObject>();

        internal List<Component> components = new List<Component>();
        internal bool inScene;
        private bool _activeSelf = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        private GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            // Every object here gets a RectTransform, even one not meant for UI; in Unity a new
            // GameObject has a plain Transform, and only UI objects carry a RectTransform.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            if (inScene)
            {
                scene.Add(this);
            }
        }

        /// <summary>An object out of the scene (a loaded view): no life cycle, not found by Find.</summary>
        internal static GameObject CreateAsset(string name)
        {
            return new GameObject(name, false);
        }

        public Transform transform { get; private set; }

        /// <summary>The object itself, as on a Component.</summary>
        public GameObject gameObject
        {
            get { return this; }
        }

        public int layer { get; set; }

        /// <summary>
        /// In this stub the setter stores any string, unlike Unity, which throws a UnityException
        /// when the tag is not defined in the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return _activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf != value)
            {
                _activeSelf = value;
                Refresh(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                return transform;
            }
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb)
            {
                MonoBehaviour.all.Add(mb);
            }
            c.Refresh();
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            return components.Find(c => type.IsInstanceOfType(c));
        }

        public Component GetComponent(string type)
        {
            return components.Find(c => c.GetType().Name == type || c.GetType().FullName == type);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t is not null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default(T);
            }
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
            {
                found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    list.Add(t);
                }
            }
            return list.ToArray();
        }

        /// <summary>Calls the method of that name on every MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb && MonoBehaviour.FindMethod(mb.GetType(), methodName, 1) != null)
                {
                    received = true;
                    mb.Send(methodName, value, 1);
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>An active scene object by name, or by path "a/b" ("/a/b": from a root).</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in scene.ToArray())
            {
                if (go.name != parts[0] || !go.activeInHierarchy || (name.StartsWith("/") && go.transform.parent is not null))
                {
                    continue;
                }
                if (parts.Length == 1)
                {
                    return go;
                }
                Transform t = go.transform.Find(name.Trim('/').Substring(parts[0].Length + 1));
                if (t != null && t.gameObject.activeInHierarchy)
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        /// <summary>Runs Awake/OnEnable/OnDisable as this subtree's state now asks.</summary>
        internal static void Refresh(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                c.Refresh();
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Refresh(child.gameObject);
            }
        }

        /// <summary>Moves a subtree into or out of the scene.</summary>
        internal static void SetInScene(GameObject go, bool value)
        {
            go.inScene = value;
            if (value)
            {
                scene.Add(go);
            }
            else
            {
                scene.Remove(go);
            }
            foreach (Transform child in go.transform.children)
            {
                SetInScene(child.gameObject, value);
            }
        }

        /// <summary>Deep copy of a tree; references inside the tree are pointed at the copies.</summary>
        internal static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map = null)
        {
            map = map ?? new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var made = new List<Component>();
            GameObject root = CopyNode(source, map, made);
            root.name = source.name + "(Clone)";
            const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (Component c in made)
            {
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(flags))
                    {
                        // Here any reference-typed instance field, public or private, that
                        // directly holds an object of the tree is pointed at that object's copy,
                        // while references held inside lists or arrays keep pointing at the
                        // originals; Unity's Instantiate works through serialization, so it remaps
                        // references inside serialized arrays and lists too, and carries over only
                        // serialized fields.
                        object v = f.FieldType.IsValueType ? null : f.GetValue(c);
                        if (v != null && map.TryGetValue(v, out object copy))
                        {
                            f.SetValue(c, copy);
                        }
                    }
                }
            }
            root.transform._parent = null;
            SetInScene(root, true);
            foreach (Component c in made)
            {
                c.OnCloned();
            }
            if (parent is not null)
            {
                root.transform.SetParent(parent, false);
            }
            Refresh(root);
            return root;
        }

        private static GameObject CopyNode(GameObject source, Dictionary<object, object> map, List<Component> made)
        {
            var go = (GameObject)source.MemberwiseClone();
            go.components = new List<Component>();
            map[source] = go;
            foreach (Component c in source.components)
            {
                var copy = (Component)c.ShallowCopy();
                copy.gameObject = go;
                copy.ResetClone();
                go.components.Add(copy);
                map[c] = copy;
                made.Add(copy);
                if (copy is MonoBehaviour mb)
                {
                    MonoBehaviour.all.Add(mb);
                }
            }
            go.transform = (Transform)map[source.transform];
            go.transform.children = new List<Transform>();
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyNode(child.gameObject, map, made);
                childCopy.transform._parent = go.transform;
                go.transform.children.Add(childCopy.transform);
            }
            return go;
        }

        /// <summary>Destroys this object, its components and its children.</summary>
        internal void DestroyTree(bool callbacks)
        {
            foreach (Component c in components.ToArray())
            {
                if (!(c is Transform))
                {
                    c.DestroyComponent(callbacks);
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.DestroyTree(callbacks);
            }
            if (transform._parent is not null)
            {
                transform._parent.children.Remove(transform);
            }
            transform.destroyed = true;
            destroyed = true;
            scene.Remove(this);
        }
    }
}
