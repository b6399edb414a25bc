// Stand-in for Unity's UnityEngine.Object: names, null-when-destroyed, Instantiate and Destroy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string _name;
        internal bool destroyed;
        internal static readonly List<Object> destroyQueue = new List<Object>();

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn)
            {
                return an && bn;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other is null && destroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        internal Object ShallowCopy()
        {
            return (Object)MemberwiseClone();
        }

        private static bool IsNull(Object o)
        {
            return o is null || o.destroyed;
        }

        public static Object Instantiate(Object original)
        {
            if (original is GameObject go)
            {
                return GameObject.CloneTree(go, null);
            }
            if (original is Component c)
            {
                var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
                GameObject.CloneTree(c.gameObject, null, map);
                return (Object)map[c];
            }
            // MemberwiseClone makes the copy share every reference field with the original, and a
            // null original throws NullReferenceException here; Unity copies serialized fields
            // into the clone and throws ArgumentException for null.
            Object copy = (Object)original.MemberwiseClone();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static Object Instantiate(Object original, Transform parent)
        {
            if (original is GameObject go)
            {
                return GameObject.CloneTree(go, parent);
            }
            Object copy = Instantiate(original);
            if (copy is Component c)
            {
                c.transform.SetParent(parent, false);
            }
            return copy;
        }

        /// <summary>Destroys at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj) && !destroyQueue.Contains(obj))
            {
                destroyQueue.Add(obj);
            }
        }

        /// <summary>
        /// Empty here, so the target is treated like any other object; Unity keeps it alive across
        /// scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>Runs the destroy queue (end of frame).</summary>
        internal static void FlushDestroyQueue()
        {
            while (destroyQueue.Count > 0)
            {
                Object obj = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (obj.destroyed)
                {
                    continue;
                }
                if (obj is GameObject go)
                {
                    go.DestroyTree(true);
                }
                else if (obj is Component c)
                {
                    c.DestroyComponent(true);
                }
                else
                {
                    obj.destroyed = true;
                }
            }
        }
    }
}
