// Stand-in for Unity's UnityEngine.MonoBehaviour: messages by name, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal static readonly List<MonoBehaviour> all = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<(MonoBehaviour owner, string method, float due, int frame)> invokes =
            new List<(MonoBehaviour, string, float, int)>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods =
            new Dictionary<(Type, string, int), MethodInfo>();

        internal bool awoken;
        internal bool isOn;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Begin(routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = FindMethod(GetType(), methodName, 1);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
            return Begin(m.Invoke(this, args) as IEnumerator, methodName);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in coroutines)
            {
                if (c.owner == this && c.methodName == methodName)
                {
                    c.done = true;
                }
            }
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in coroutines)
            {
                if (c.owner == this && c.root == routine)
                {
                    c.done = true;
                }
            }
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.done = true;
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines)
            {
                if (c.owner == this)
                {
                    c.done = true;
                }
            }
        }

        public void Invoke(string methodName, float time)
        {
            invokes.Add((this, methodName, Time.time + time, Time.frameCount));
        }

        private Coroutine Begin(IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                return null;
            }
            if (!gameObject.inScene || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this, methodName = methodName, root = routine };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        /// <summary>Runs a coroutine until its next wait.</summary>
        private static void Step(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.Write(LogType.Exception, e);
                    c.done = true;
                    return;
                }
                if (!moved)
                {
                    c.stack.Pop();
                    c.done = c.stack.Count == 0;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    c.stack.Push(nested);
                    continue;
                }
                c.wait = y;
                c.waitFrame = Time.frameCount;
                if (y is WaitForSeconds w)
                {
                    c.waitUntil = Time.time + w.seconds;
                }
                return;
            }
        }

        private static bool Ready(Coroutine c, bool endOfFrame)
        {
            if (c.wait is WaitForEndOfFrame)
            {
                return endOfFrame;
            }
            if (endOfFrame || Time.frameCount <= c.waitFrame)
            {
                return false;
            }
            switch (c.wait)
            {
                case null:
                    return true;
                case WaitForSeconds _:
                    return Time.time >= c.waitUntil;
                case Coroutine other:
                    return other.done;
                case AsyncOperation op:
                    return op.isDone;
            }
            // Any other yielded object with a public bool isDone waits here until isDone is true,
            // and one without it resumes the next frame; Unity resumes every such object after one
            // frame, as it does null.
            PropertyInfo p = c.wait.GetType().GetProperty("isDone", BindingFlags.Public | BindingFlags.Instance, null, typeof(bool), Type.EmptyTypes, null);
            return p == null || (bool)p.GetValue(c.wait);
        }

        /// <summary>Resumes the coroutines whose wait ended (or, at the end of the frame, WaitForEndOfFrame).</summary>
        internal static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done)
                {
                    continue;
                }
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
                {
                    c.done = true;
                }
                else if (Ready(c, endOfFrame))
                {
                    Step(c);
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void RunInvokes()
        {
            foreach (var inv in invokes.ToArray())
            {
                if (inv.owner.destroyed)
                {
                    invokes.Remove(inv);
                }
                else if (Time.time >= inv.due && Time.frameCount > inv.frame)
                {
                    invokes.Remove(inv);
                    // A name with no matching method is skipped here without a message; Unity logs
                    // an error that the method couldn't be called.
                    inv.owner.Send(inv.method);
                }
            }
        }

        /// <summary>Runs Start on new behaviours, or Update / LateUpdate on started ones.</summary>
        internal static void RunAll(string message)
        {
            foreach (MonoBehaviour mb in all.ToArray())
            {
                if (!mb.isOn || mb.destroyed)
                {
                    continue;
                }
                if (message == "Start")
                {
                    if (!mb.started)
                    {
                        mb.started = true;
                        if (mb.Send("Start") is IEnumerator routine)
                        {
                            mb.StartCoroutine(routine);
                        }
                    }
                }
                else if (mb.started)
                {
                    mb.Send(message);
                }
            }
        }

        internal static void ClearAll()
        {
            all.RemoveAll(mb => mb.destroyed);
            coroutines.Clear();
            invokes.Clear();
        }

        /// <summary>The method of that name, searched on the most derived type first, private ones too.</summary>
        internal static MethodInfo FindMethod(Type type, string name, int maxParams)
        {
            var key = (type, name, maxParams);
            if (methods.TryGetValue(key, out MethodInfo found))
            {
                return found;
            }
            const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(flags))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= maxParams)
                    {
                        found = m;
                        break;
                    }
                }
            }
            methods[key] = found;
            return found;
        }

        /// <summary>Calls the message method of that name, if there is one; exceptions are logged.</summary>
        internal object Send(string message, object value = null, int maxParams = 0)
        {
            MethodInfo m = FindMethod(GetType(), message, maxParams);
            if (m == null)
            {
                return null;
            }
            try
            {
                return m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Write(LogType.Exception, e.InnerException);
                return null;
            }
        }

        internal override void Refresh()
        {
            if (destroyed)
            {
                return;
            }
            if (gameObject.inScene && gameObject.activeInHierarchy)
            {
                if (!awoken)
                {
                    awoken = true;
                    Send("Awake");
                }
                if (enabled && !isOn && !destroyed && gameObject.activeInHierarchy)
                {
                    isOn = true;
                    Send("OnEnable");
                    return;
                }
            }
            if (isOn && !(enabled && gameObject.inScene && gameObject.activeInHierarchy))
            {
                isOn = false;
                Send("OnDisable");
            }
        }

        internal override void ResetClone()
        {
            awoken = false;
            isOn = false;
            started = false;
        }

        internal override void DestroyComponent(bool callbacks)
        {
            if (callbacks && isOn)
            {
                isOn = false;
                Send("OnDisable");
            }
            if (callbacks && awoken)
            {
                Send("OnDestroy");
            }
            base.DestroyComponent(callbacks);
            all.Remove(this);
        }
    }
}
