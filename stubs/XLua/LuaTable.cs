// Stand-in for xLua's LuaTable: a Lua table read and written from C# (metamethods honoured).
using System;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public class LuaTable : LuaBase
    {
        public LuaTable(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        public T Get<T>(object key)
        {
            return (T)luaEnv.translator.CallHelper(luaEnv.translator.tgetRef, typeof(T), this, key);
        }

        public void Set(object key, object value)
        {
            luaEnv.translator.CallHelper(luaEnv.translator.tsetRef, null, this, key, value);
        }
    }
}
