// Stand-in for Unity's AndroidJavaObject: a Java object, here a C# stand-in chosen by its Java class name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>
        /// Java class names the game creates, and their stand-ins (stubs/Android).
        /// </summary>
        private static readonly Dictionary<string, Func<object>> known = new Dictionary<string, Func<object>>
        {
            { "com.tiandaomoniqi.mm.MyActivity", () => new com.tiandaomoniqi.mm.MyActivity() }
        };

        private readonly string className;
        private readonly object target;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Func<object> create;
            if (known.TryGetValue(className, out create))
            {
                target = create();
            }
            else
            {
                Debug.Log("AndroidJavaObject: unknown class " + className);
            }
        }

        /// <summary>
        /// Calls the stand-in's public method of that name; an unknown one is logged.
        /// </summary>
        public void Call(string methodName, params object[] args)
        {
            MethodInfo method = target == null ? null : target.GetType().GetMethod(methodName);
            if (method == null)
            {
                Debug.Log("AndroidJavaObject: " + className + "." + methodName + " unknown");
                return;
            }
            method.Invoke(target, args);
        }
    }
}
