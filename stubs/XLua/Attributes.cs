// Stand-in for xLua's code-generation attributes (LuaCallCSharp, GenFlag, MonoPInvokeCallback): markers only.
using System;

namespace XLua
{
    public enum GenFlag
    {
        No = 0,
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class LuaCallCSharpAttribute : Attribute
    {
        /// <summary>
        /// Ignores the flag; xLua keeps it as Flag.
        /// </summary>
        public LuaCallCSharpAttribute(GenFlag flag = GenFlag.No)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }
}
