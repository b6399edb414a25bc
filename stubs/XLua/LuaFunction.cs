// Stand-in for xLua's LuaFunction: a Lua function called from C#.
using System;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public class LuaFunction : LuaBase
    {
        public LuaFunction(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        /// <summary>Calls the function; its results (none: an empty array). A Lua error throws LuaException.</summary>
        public object[] Call(params object[] args)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.L;
                int oldTop = LuaAPI.lua_gettop(L);
                int n = args == null ? 0 : args.Length;
                LuaAPI.lua_checkstack(L, n + 10);
                int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
                push(L);
                for (int i = 0; i < n; i++)
                {
                    luaEnv.translator.PushAny(L, args[i]);
                }
                if (LuaAPI.lua_pcall(L, n, LuaAPI.LUA_MULTRET, errFunc) != 0)
                {
                    luaEnv.ThrowExceptionFromError(oldTop);
                }
                return luaEnv.translator.PopResults(L, errFunc, oldTop);
            }
        }

        /// <summary>This function as a delegate of type T (through the generated DelegateBridge).</summary>
        public T Cast<T>()
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.L;
                int oldTop = LuaAPI.lua_gettop(L);
                push(L);
                try
                {
                    return (T)luaEnv.translator.GetObject(L, -1, typeof(T));
                }
                finally
                {
                    LuaAPI.lua_settop(L, oldTop);
                }
            }
        }
    }
}
