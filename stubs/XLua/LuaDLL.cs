// Stand-in for xLua's LuaDLL: the Lua C API calls the project makes, over the native Lua 5.4 that KeraLua ships.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace XLua.LuaDLL
{
    /// <summary>A C# function Lua can call. A failure returns the count luaL_error gives.</summary>
    public delegate int lua_CSFunction(IntPtr L);

    public static class Lua
    {
        /// <summary>
        /// Binds the plain Lua 5.4 library, not xLua's own native build, so only standard lua_ and
        /// luaL_ exports are called and the xlua_ helpers are done in C# below.
        /// </summary>
        const string DLL = "lua54";
        internal const int LUA_REGISTRYINDEX = -1001000;
        internal const int LUA_RIDX_MAINTHREAD = 1;
        internal const int LUA_RIDX_GLOBALS = 2;
        internal const int LUA_MULTRET = -1;

        /// <summary>The light userdata a C# function returns first to say "raise the message below me".</summary>
        internal static readonly IntPtr ErrorMark = new IntPtr(0x584C4541);

        public static int lua_gettop(IntPtr L) { return n_gettop(L); }

        public static void lua_settop(IntPtr L, int top) { n_settop(L, top); }

        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null)
            {
                n_pushnil(L);
                return;
            }
            byte[] b = Encoding.UTF8.GetBytes(s);
            n_pushlstring(L, b, (UIntPtr)b.Length);
        }

        /// <summary>The string or number at idx as a string; null for anything else (no metamethods).</summary>
        public static string lua_tostring(IntPtr L, int idx)
        {
            int t = n_type(L, idx);
            if (t != (int)LuaTypes.LUA_TSTRING && t != (int)LuaTypes.LUA_TNUMBER)
            {
                return null;
            }
            UIntPtr len;
            IntPtr p = n_tolstring(L, idx, out len);
            if (p == IntPtr.Zero)
            {
                return null;
            }
            byte[] b = new byte[(int)len];
            Marshal.Copy(p, b, 0, b.Length);
            return Encoding.UTF8.GetString(b);
        }

        public static void lua_pushboolean(IntPtr L, bool b) { n_pushboolean(L, b ? 1 : 0); }

        public static bool lua_toboolean(IntPtr L, int idx) { return n_toboolean(L, idx) != 0; }

        public static void lua_pushnumber(IntPtr L, double n) { n_pushnumber(L, n); }

        public static double lua_tonumber(IntPtr L, int idx) { return n_tonumberx(L, idx, IntPtr.Zero); }

        public static void xlua_pushinteger(IntPtr L, int n) { n_pushinteger(L, n); }

        public static int xlua_tointeger(IntPtr L, int idx) { return unchecked((int)lua_toint64(L, idx)); }

        public static void xlua_pushuint(IntPtr L, uint n) { n_pushinteger(L, n); }

        public static uint xlua_touint(IntPtr L, int idx) { return unchecked((uint)lua_toint64(L, idx)); }

        public static void lua_pushint64(IntPtr L, long n) { n_pushinteger(L, n); }

        /// <summary>Integers as they are, floats truncated toward zero.</summary>
        public static long lua_toint64(IntPtr L, int idx)
        {
            if (n_isinteger(L, idx) != 0)
            {
                return n_tointegerx(L, idx, IntPtr.Zero);
            }
            double d = n_tonumberx(L, idx, IntPtr.Zero);
            return double.IsNaN(d) ? 0 : unchecked((long)d);
        }

        /// <summary>Values above long.MaxValue go as floats.</summary>
        public static void lua_pushuint64(IntPtr L, ulong n)
        {
            if (n <= long.MaxValue)
            {
                n_pushinteger(L, (long)n);
            }
            else
            {
                n_pushnumber(L, n);
            }
        }

        public static LuaTypes lua_type(IntPtr L, int idx) { return (LuaTypes)n_type(L, idx); }

        public static int lua_pcall(IntPtr L, int nArgs, int nResults, int errfunc)
        {
            return n_pcallk(L, nArgs, nResults, errfunc, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>Pushes the value kept in the registry under reference.</summary>
        public static void lua_getref(IntPtr L, int reference) { n_rawgeti(L, LUA_REGISTRYINDEX, reference); }

        /// <summary>Pushes the error handler and returns its index.</summary>
        public static int load_error_func(IntPtr L, int reference)
        {
            lua_getref(L, reference);
            return n_gettop(L);
        }

        /// <summary>Pushes the error handler, then the function; returns the handler's index.</summary>
        public static int pcall_prepare(IntPtr L, int errorFuncRef, int funcRef)
        {
            int errFunc = load_error_func(L, errorFuncRef);
            lua_getref(L, funcRef);
            return errFunc;
        }

        /// <summary>
        /// Never raises here (no longjmp through C# frames): leaves the error mark and the message on
        /// top and returns 2, and the Lua wrapper around every C# function raises it in Lua.
        /// </summary>
        public static int luaL_error(IntPtr L, string message)
        {
            n_pushlightuserdata(L, ErrorMark);
            lua_pushstring(L, message);
            return 2;
        }

        // Helpers of the bridge itself.
        internal static void lua_pushnil(IntPtr L) { n_pushnil(L); }
        /// <summary>Room for n more values (a C function is only given 20).</summary>
        internal static void lua_checkstack(IntPtr L, int n) { n_checkstack(L, n); }
        internal static void lua_pushvalue(IntPtr L, int idx) { n_pushvalue(L, idx); }
        internal static int lua_absindex(IntPtr L, int idx) { return n_absindex(L, idx); }
        internal static void lua_remove(IntPtr L, int idx)
        {
            n_rotate(L, idx, -1);
            n_settop(L, -2);
        }
        internal static void lua_insert(IntPtr L, int idx) { n_rotate(L, idx, 1); }
        internal static bool lua_isinteger(IntPtr L, int idx) { return n_isinteger(L, idx) != 0; }
        internal static IntPtr lua_touserdata(IntPtr L, int idx) { return n_touserdata(L, idx); }
        internal static IntPtr lua_topointer(IntPtr L, int idx) { return n_topointer(L, idx); }
        internal static IntPtr lua_tothread(IntPtr L, int idx) { return n_tothread(L, idx); }
        internal static void lua_newtable(IntPtr L) { n_createtable(L, 0, 0); }
        internal static void lua_rawset(IntPtr L, int idx) { n_rawset(L, idx); }
        internal static int lua_rawgeti(IntPtr L, int idx, long n) { return n_rawgeti(L, idx, n); }
        internal static void lua_rawseti(IntPtr L, int idx, long n) { n_rawseti(L, idx, n); }
        internal static long lua_rawlen(IntPtr L, int idx) { return (long)n_rawlen(L, idx); }
        /// <summary>Pops a key, pushes the next key and value of the table; false at the end.</summary>
        internal static bool lua_next(IntPtr L, int idx) { return n_next(L, idx) != 0; }
        internal static bool lua_getmetatable(IntPtr L, int idx) { return n_getmetatable(L, idx) != 0; }
        internal static void lua_setmetatable(IntPtr L, int idx) { n_setmetatable(L, idx); }
        /// <summary>
        /// Asks for no user values; Lua 5.4's lua_newuserdata macro asks for one.
        /// </summary>
        internal static IntPtr lua_newuserdata(IntPtr L, int size) { return n_newuserdatauv(L, (UIntPtr)size, 0); }
        internal static void lua_pushlightuserdata(IntPtr L, IntPtr p) { n_pushlightuserdata(L, p); }
        internal static unsafe void lua_pushcclosure(IntPtr L, delegate* unmanaged[Cdecl]<IntPtr, int> fn, int n) { n_pushcclosure(L, (IntPtr)fn, n); }
        internal static int luaL_ref(IntPtr L) { return n_ref(L, LUA_REGISTRYINDEX); }
        internal static void luaL_unref(IntPtr L, int reference) { n_unref(L, LUA_REGISTRYINDEX, reference); }
        /// <summary>
        /// The name lua_setupvalue returns is dropped, so a call past the last upvalue, which Lua
        /// answers with NULL and no pop, cannot be told apart here.
        /// </summary>
        internal static void lua_setupvalue(IntPtr L, int funcIdx, int n) { n_setupvalue(L, funcIdx, n); }
        internal static int upvalueindex(int i) { return LUA_REGISTRYINDEX - i; }

        internal static int luaL_loadbuffer(IntPtr L, string chunk, string name)
        {
            byte[] b = Encoding.UTF8.GetBytes(chunk);
            return n_loadbufferx(L, b, (UIntPtr)b.Length, name, null);
        }

        [DllImport(DLL, EntryPoint = "lua_gettop")] static extern int n_gettop(IntPtr L);
        [DllImport(DLL, EntryPoint = "lua_checkstack")] static extern int n_checkstack(IntPtr L, int n);
        [DllImport(DLL, EntryPoint = "lua_settop")] static extern void n_settop(IntPtr L, int idx);
        [DllImport(DLL, EntryPoint = "lua_absindex")] static extern int n_absindex(IntPtr L, int idx);
        [DllImport(DLL, EntryPoint = "lua_rotate")] static extern void n_rotate(IntPtr L, int idx, int n);
        [DllImport(DLL, EntryPoint = "lua_pushvalue")] static extern void n_pushvalue(IntPtr L, int idx);
        [DllImport(DLL, EntryPoint = "lua_type")] static extern int n_type(IntPtr L, int idx);
        [DllImport(DLL, EntryPoint = "lua_pushnil")] static extern void n_pushnil(IntPtr L);
        [DllImport(DLL, EntryPoint = "lua_pushboolean")] static extern void n_pushboolean(IntPtr L, int b);
        [DllImport(DLL, EntryPoint = "lua_pushnumber")] static extern void n_pushnumber(IntPtr L, double n);
        [DllImport(DLL, EntryPoint = "lua_pushinteger")] static extern void n_pushinteger(IntPtr L, long n);
        [DllImport(DLL, EntryPoint = "lua_pushlstring")] static extern IntPtr n_pushlstring(IntPtr L, byte[] s, UIntPtr len);
        [DllImport(DLL, EntryPoint = "lua_pushlightuserdata")] static extern void n_pushlightuserdata(IntPtr L, IntPtr p);
        [DllImport(DLL, EntryPoint = "lua_pushcclosure")] static extern void n_pushcclosure(IntPtr L, IntPtr fn, int n);
        [DllImport(DLL, EntryPoint = "lua_toboolean")] static extern int n_toboolean(IntPtr L, int idx);
        [DllImport(DLL, EntryPoint = "lua_tonumberx")] static extern double n_tonumberx(IntPtr L, int idx, IntPtr isnum);
        [DllImport(DLL, EntryPoint = "lua_tointegerx")] static extern long n_tointegerx(IntPtr L, int idx, IntPtr isnum);
        [DllImport(DLL, EntryPoint = "lua_isinteger")] static extern int n_isinteger(IntPtr L, int idx);
        [DllImport(DLL, EntryPoint = "lua_tolstring")] static extern IntPtr n_tolstring(IntPtr L, int idx, out UIntPtr len);
        [DllImport(DLL, EntryPoint = "lua_touserdata")] static extern IntPtr n_touserdata(IntPtr L, int idx);
        [DllImport(DLL, EntryPoint = "lua_topointer")] static extern IntPtr n_topointer(IntPtr L, int idx);
        [DllImport(DLL, EntryPoint = "lua_tothread")] static extern IntPtr n_tothread(IntPtr L, int idx);
        [DllImport(DLL, EntryPoint = "lua_rawlen")] static extern ulong n_rawlen(IntPtr L, int idx);
        [DllImport(DLL, EntryPoint = "lua_createtable")] static extern void n_createtable(IntPtr L, int narr, int nrec);
        [DllImport(DLL, EntryPoint = "lua_rawset")] static extern void n_rawset(IntPtr L, int idx);
        [DllImport(DLL, EntryPoint = "lua_rawgeti")] static extern int n_rawgeti(IntPtr L, int idx, long n);
        [DllImport(DLL, EntryPoint = "lua_rawseti")] static extern void n_rawseti(IntPtr L, int idx, long n);
        [DllImport(DLL, EntryPoint = "lua_next")] static extern int n_next(IntPtr L, int idx);
        [DllImport(DLL, EntryPoint = "lua_getmetatable")] static extern int n_getmetatable(IntPtr L, int idx);
        [DllImport(DLL, EntryPoint = "lua_setmetatable")] static extern int n_setmetatable(IntPtr L, int idx);
        [DllImport(DLL, EntryPoint = "lua_newuserdatauv")] static extern IntPtr n_newuserdatauv(IntPtr L, UIntPtr size, int nuvalue);
        [DllImport(DLL, EntryPoint = "lua_pcallk")] static extern int n_pcallk(IntPtr L, int nargs, int nresults, int errfunc, IntPtr ctx, IntPtr k);
        [DllImport(DLL, EntryPoint = "luaL_loadbufferx")] static extern int n_loadbufferx(IntPtr L, byte[] buff, UIntPtr sz, [MarshalAs(UnmanagedType.LPUTF8Str)] string name, [MarshalAs(UnmanagedType.LPStr)] string mode);
        [DllImport(DLL, EntryPoint = "luaL_ref")] static extern int n_ref(IntPtr L, int t);
        [DllImport(DLL, EntryPoint = "luaL_unref")] static extern void n_unref(IntPtr L, int t, int r);
        [DllImport(DLL, EntryPoint = "lua_setupvalue")] static extern IntPtr n_setupvalue(IntPtr L, int funcindex, int n);
    }
}
