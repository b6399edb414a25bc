// Stand-in for xLua's Utils: the registration calls the generated wraps (and the reflection fallback) make.
using System;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    /// <summary>
    /// Begin*Register pushes four tables and End*Register consumes them; the *_IDX constants are
    /// their stack positions in between. Object: metatable, methods, getters (obj), setters (obj, v).
    /// Class: class table, constructor (called with the class first), getters (), setters (v).
    /// </summary>
    public static class Utils
    {
        public const int OBJ_META_IDX = -4;
        public const int METHOD_IDX = -3;
        public const int GETTER_IDX = -2;
        public const int SETTER_IDX = -1;
        public const int CLS_IDX = -4;
        public const int CLS_GETTER_IDX = -2;
        public const int CLS_SETTER_IDX = -1;

        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count, int getter_count, int setter_count, int type_id = -1)
        {
            LuaAPI.lua_checkstack(L, 20);
            for (int i = 0; i < 4; i++)
            {
                LuaAPI.lua_newtable(L);
            }
        }

        /// <summary>
        /// Members not found go on to base_type (the type's own base when null); number keys go to
        /// arrayIndexer (obj, i) and arrayNewIndexer (obj, i, v) when given.
        /// </summary>
        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, lua_CSFunction csIndexer, lua_CSFunction csNewIndexer, Type base_type, lua_CSFunction arrayIndexer, lua_CSFunction arrayNewIndexer)
        {
            translator.FinishObjectMeta(L, type, base_type ?? type.BaseType, arrayIndexer, arrayNewIndexer);
        }

        public static void BeginClassRegister(Type type, IntPtr L, lua_CSFunction creator, int class_field_count, int static_getter_count, int static_setter_count)
        {
            LuaAPI.lua_checkstack(L, 20);
            LuaAPI.lua_newtable(L);
            if (creator == null)
            {
                LuaAPI.lua_pushnil(L);
            }
            else
            {
                ObjectTranslatorPool.Instance.Find(L).PushCSFunction(L, creator);
            }
            LuaAPI.lua_newtable(L);
            LuaAPI.lua_newtable(L);
        }

        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            translator.FinishClass(L, type);
        }

        public static void RegisterFunc(IntPtr L, int idx, string name, lua_CSFunction func)
        {
            int t = LuaAPI.lua_absindex(L, idx);
            LuaAPI.lua_pushstring(L, name);
            ObjectTranslatorPool.Instance.Find(L).PushCSFunction(L, func);
            LuaAPI.lua_rawset(L, t);
        }

        public static void RegisterObject(IntPtr L, ObjectTranslator translator, int idx, string name, object obj)
        {
            int t = LuaAPI.lua_absindex(L, idx);
            LuaAPI.lua_pushstring(L, name);
            translator.PushAny(L, obj);
            LuaAPI.lua_rawset(L, t);
        }
    }
}
