// Stand-in for xLua's DelegateBridgeBase: the base of the generated DelegateBridge (a Lua function as C# delegates).
using System;

namespace XLua
{
    public abstract class DelegateBridgeBase : LuaBase
    {
        protected int errorFuncRef;

        protected DelegateBridgeBase(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
            errorFuncRef = luaenv.errorFuncRef;
        }

        /// <summary>A delegate of that type calling the Lua function, or null when none is generated.</summary>
        public virtual Delegate GetDelegateByType(Type type)
        {
            return null;
        }
    }
}
