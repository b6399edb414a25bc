// Stand-in for xLua's ObjectTranslator: C# values to and from the Lua stack, C# objects as userdata, CS.* type tables.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public class ObjectTranslator
    {
        // Lua side of the bridge. Every C# function is wrapped so that the error mark it returns is
        // raised by error() in Lua, never by a longjmp through C# frames.
        const string Bootstrap = @"
local MARK, import, gettype, gc, eq, tostr = ...
local rawequal, error, setmetatable, rawset, pairs, type, tostring = rawequal, error, setmetatable, rawset, pairs, type, tostring
local function chk(first, ...)
    if rawequal(first, MARK) then error((...), 2) end
    return first, ...
end
local function wrap(f)
    return function(...) return chk(f(...)) end
end
import, gettype, gc, eq, tostr = wrap(import), wrap(gettype), wrap(gc), wrap(eq), wrap(tostr)
local function namespace(path)
    return setmetatable({}, {__index = function(t, k)
        if type(k) ~= 'string' then return nil end
        local full = path and (path .. '.' .. k) or k
        local v = import(full)
        if v == nil then v = namespace(full) end
        rawset(t, k, v)
        return v
    end})
end
CS = namespace(nil)
local cls_types = setmetatable({}, {__mode = 'k'})
function typeof(c)
    local n = cls_types[c]
    if n ~= nil then return gettype(n) end
end
local function obj_meta(mt, methods, getters, setters, base, aget, aset)
    local bindex = base and base.__index
    local bnewindex = base and base.__newindex
    mt.__index = function(o, k)
        local m = methods[k]
        if m ~= nil then return m end
        local g = getters[k]
        if g ~= nil then return g(o) end
        if aget and type(k) == 'number' then return aget(o, k) end
        if bindex then return bindex(o, k) end
        return nil
    end
    mt.__newindex = function(o, k, v)
        local s = setters[k]
        if s ~= nil then return s(o, v) end
        if aset and type(k) == 'number' then return aset(o, k, v) end
        if bnewindex then return bnewindex(o, k, v) end
        error('no writable C# member ' .. tostring(k), 2)
    end
    mt.__gc, mt.__eq, mt.__tostring, mt[1] = gc, eq, tostr, true
    if base then for k, v in pairs(base) do if mt[k] == nil then mt[k] = v end end end
end
local function cls_meta(cls, ctor, getters, setters, fullname)
    cls_types[cls] = fullname
    setmetatable(cls, {
        __index = function(t, k)
            local g = getters[k]
            if g ~= nil then return g() end
            if type(k) ~= 'string' then return nil end
            local n = import(fullname .. '+' .. k)
            if n ~= nil then rawset(t, k, n) end
            return n
        end,
        __newindex = function(t, k, v)
            local s = setters[k]
            if s ~= nil then return s(v) end
            error('no writable static C# member ' .. tostring(k), 2)
        end,
        __call = ctor,
    })
end
local function tget(t, k) return t[k] end
local function tset(t, k, v) t[k] = v end
local function errfunc(e)
    if type(e) ~= 'string' then e = tostring(e) end
    return debug.traceback(e, 2)
end
return wrap, obj_meta, cls_meta, tget, tset, errfunc
";

        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

        internal readonly LuaEnv luaEnv;
        readonly List<object> objects = new List<object>();
        readonly Stack<int> freeSlots = new Stack<int>();
        readonly Dictionary<object, int> reverseMap = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<Type, int> metaRefs = new Dictionary<Type, int>();
        readonly Dictionary<Type, int> classRefs = new Dictionary<Type, int>();
        readonly HashSet<Type> registering = new HashSet<Type>();
        readonly Dictionary<LuaDLL.lua_CSFunction, GCHandle> handles = new Dictionary<LuaDLL.lua_CSFunction, GCHandle>();
        readonly Dictionary<IntPtr, WeakReference<DelegateBridgeBase>> bridges = new Dictionary<IntPtr, WeakReference<DelegateBridgeBase>>();
        readonly int cacheRef, wrapRef, objMetaRef, clsMetaRef;
        internal readonly int tgetRef, tsetRef, errorFuncRef;

        public ObjectTranslator(LuaEnv env, IntPtr L)
        {
            luaEnv = env;
            // userdata of live C# objects by slot, weak so Lua can collect them
            LuaAPI.lua_newtable(L);
            LuaAPI.lua_newtable(L);
            LuaAPI.lua_pushstring(L, "__mode");
            LuaAPI.lua_pushstring(L, "v");
            LuaAPI.lua_rawset(L, -3);
            LuaAPI.lua_setmetatable(L, -2);
            cacheRef = LuaAPI.luaL_ref(L);

            if (LuaAPI.luaL_loadbuffer(L, Bootstrap, "=xlua_bridge") != 0)
            {
                throw new LuaException(LuaAPI.lua_tostring(L, -1));
            }
            LuaAPI.lua_pushlightuserdata(L, LuaAPI.ErrorMark);
            PushRawCSFunction(L, ImportType);
            PushRawCSFunction(L, TypeOf);
            PushRawCSFunction(L, Collect);
            PushRawCSFunction(L, Equal);
            PushRawCSFunction(L, ToStr);
            if (LuaAPI.lua_pcall(L, 6, 6, 0) != 0)
            {
                throw new LuaException(LuaAPI.lua_tostring(L, -1));
            }
            errorFuncRef = LuaAPI.luaL_ref(L);
            tsetRef = LuaAPI.luaL_ref(L);
            tgetRef = LuaAPI.luaL_ref(L);
            clsMetaRef = LuaAPI.luaL_ref(L);
            objMetaRef = LuaAPI.luaL_ref(L);
            wrapRef = LuaAPI.luaL_ref(L);
        }

        // ---- C# to Lua ----

        public void Push(IntPtr L, object o)
        {
            PushAny(L, o);
        }

        /// <summary>nil, booleans, numbers, strings, Lua values as themselves; any other object as userdata.</summary>
        public void PushAny(IntPtr L, object o)
        {
            if (o == null)
            {
                LuaAPI.lua_pushnil(L);
                return;
            }
            if (!(o is Enum))
            {
                switch (Type.GetTypeCode(o.GetType()))
                {
                    case TypeCode.Boolean: LuaAPI.lua_pushboolean(L, (bool)o); return;
                    case TypeCode.String: LuaAPI.lua_pushstring(L, (string)o); return;
                    case TypeCode.Char: LuaAPI.lua_pushint64(L, (char)o); return;
                    case TypeCode.SByte:
                    case TypeCode.Byte:
                    case TypeCode.Int16:
                    case TypeCode.UInt16:
                    case TypeCode.Int32:
                    case TypeCode.UInt32:
                    case TypeCode.Int64: LuaAPI.lua_pushint64(L, Convert.ToInt64(o)); return;
                    case TypeCode.UInt64: LuaAPI.lua_pushuint64(L, (ulong)o); return;
                    case TypeCode.Single:
                    case TypeCode.Double:
                    // A decimal becomes a Lua float here, so any precision beyond a double is
                    // lost. xLua instead pushes a decimal as a userdata of its own.
                    case TypeCode.Decimal: LuaAPI.lua_pushnumber(L, Convert.ToDouble(o)); return;
                }
            }
            LuaBase lb = o as LuaBase;
            if (lb != null && lb.luaEnv == luaEnv)
            {
                lb.push(L);
                return;
            }
            LuaDLL.lua_CSFunction f = o as LuaDLL.lua_CSFunction;
            if (f != null)
            {
                PushCSFunction(L, f);
                return;
            }
            Delegate d = o as Delegate;
            DelegateBridgeBase bridge = d == null ? null : d.Target as DelegateBridgeBase;
            if (bridge != null && bridge.luaEnv == luaEnv)
            {
                bridge.push(L);
                return;
            }
            // A byte[] reaches this point and becomes userdata in this stub. xLua pushes a byte[]
            // as a Lua string.
            PushObject(L, o);
        }

        public void PushByType<T>(IntPtr L, T o)
        {
            PushAny(L, o);
        }

        public void PushUnityEngineVector2(IntPtr L, UnityEngine.Vector2 v)
        {
            PushObject(L, v);
        }

        public void PushUnityEngineVector3(IntPtr L, UnityEngine.Vector3 v)
        {
            PushObject(L, v);
        }

        public void PushUnityEngineQuaternion(IntPtr L, UnityEngine.Quaternion v)
        {
            PushObject(L, v);
        }

        /// <summary>A userdata with the type's metatable; one userdata per live reference-type object.</summary>
        void PushObject(IntPtr L, object o)
        {
            LuaAPI.lua_checkstack(L, 10);
            bool cached = !o.GetType().IsValueType;
            int slot;
            if (cached && reverseMap.TryGetValue(o, out slot))
            {
                LuaAPI.lua_getref(L, cacheRef);
                if (LuaAPI.lua_rawgeti(L, -1, slot) == (int)LuaTypes.LUA_TUSERDATA)
                {
                    LuaAPI.lua_remove(L, -2);
                    return;
                }
                LuaAPI.lua_settop(L, -3);
            }
            if (freeSlots.Count > 0)
            {
                slot = freeSlots.Pop();
                objects[slot] = o;
            }
            else
            {
                slot = objects.Count;
                objects.Add(o);
            }
            Marshal.WriteInt32(LuaAPI.lua_newuserdata(L, 4), slot);
            PushMetatable(L, o.GetType());
            LuaAPI.lua_setmetatable(L, -2);
            if (cached)
            {
                reverseMap[o] = slot;
                LuaAPI.lua_getref(L, cacheRef);
                LuaAPI.lua_pushvalue(L, -2);
                LuaAPI.lua_rawseti(L, -2, slot);
                LuaAPI.lua_settop(L, -2);
            }
        }

        /// <summary>A C# function as a Lua function (wrapped so its errors are raised in Lua).</summary>
        internal void PushCSFunction(IntPtr L, LuaDLL.lua_CSFunction f)
        {
            LuaAPI.lua_getref(L, wrapRef);
            PushRawCSFunction(L, f);
            LuaAPI.lua_pcall(L, 1, 1, 0);
        }

        unsafe void PushRawCSFunction(IntPtr L, LuaDLL.lua_CSFunction f)
        {
            GCHandle h;
            if (!handles.TryGetValue(f, out h))
            {
                h = GCHandle.Alloc(f);
                handles[f] = h;
            }
            LuaAPI.lua_pushlightuserdata(L, GCHandle.ToIntPtr(h));
            LuaAPI.lua_pushcclosure(L, &Dispatch, 1);
        }

        /// <summary>The one native entry: no exception and no Lua error leaves it.</summary>
        [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
        static int Dispatch(IntPtr L)
        {
            try
            {
                LuaAPI.lua_checkstack(L, 40);
                IntPtr h = LuaAPI.lua_touserdata(L, LuaAPI.upvalueindex(1));
                return ((LuaDLL.lua_CSFunction)GCHandle.FromIntPtr(h).Target)(L);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        // ---- Lua to C# ----

        public void Get<T>(IntPtr L, int index, out T v)
        {
            v = (T)GetObject(L, index, typeof(T));
        }

        public T GetDelegate<T>(IntPtr L, int index) where T : class
        {
            return (T)GetObject(L, index, typeof(T));
        }

        /// <summary>The C# object of a bridge userdata, else null.</summary>
        public object FastGetCSObj(IntPtr L, int index)
        {
            if (LuaAPI.lua_type(L, index) != LuaTypes.LUA_TUSERDATA)
            {
                return null;
            }
            index = LuaAPI.lua_absindex(L, index);
            if (!LuaAPI.lua_getmetatable(L, index))
            {
                return null;
            }
            int marker = LuaAPI.lua_rawgeti(L, -1, 1);
            LuaAPI.lua_settop(L, -3);
            if (marker != (int)LuaTypes.LUA_TBOOLEAN)
            {
                return null;
            }
            int slot = Marshal.ReadInt32(LuaAPI.lua_touserdata(L, index));
            return slot >= 0 && slot < objects.Count ? objects[slot] : null;
        }

        /// <summary>The value at index as type (object: long for whole numbers, else double).</summary>
        public object GetObject(IntPtr L, int index, Type type)
        {
            if (type.IsByRef)
            {
                type = type.GetElementType();
            }
            index = LuaAPI.lua_absindex(L, index);
            Type u = Nullable.GetUnderlyingType(type) ?? type;
            switch (LuaAPI.lua_type(L, index))
            {
                case LuaTypes.LUA_TNIL:
                case LuaTypes.LUA_TNONE:
                    return type.IsValueType && u == type ? Activator.CreateInstance(type) : null;
                case LuaTypes.LUA_TBOOLEAN:
                    return LuaAPI.lua_toboolean(L, index);
                case LuaTypes.LUA_TNUMBER:
                    return ToNumber(L, index, u);
                case LuaTypes.LUA_TSTRING:
                    // A Lua string stays a string even when byte[] is the requested type. xLua
                    // converts it to the string's bytes in that case.
                    return LuaAPI.lua_tostring(L, index);
                case LuaTypes.LUA_TUSERDATA:
                    return FastGetCSObj(L, index);
                case LuaTypes.LUA_TTABLE:
                    if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
                    {
                        return ToList(L, index, type);
                    }
                    if (IsDictionary(type))
                    {
                        return ToDictionary(L, index, type);
                    }
                    // A table asked for as any other class, struct or interface comes back as a
                    // LuaTable, which the caller's cast then rejects. xLua instead builds such an
                    // object and fills its fields from the table, and it uses generated code for
                    // interfaces.
                    return new LuaTable(Ref(L, index), luaEnv);
                case LuaTypes.LUA_TFUNCTION:
                    if (typeof(Delegate).IsAssignableFrom(type) && type != typeof(Delegate) && type != typeof(MulticastDelegate))
                    {
                        return ToDelegate(L, index, type);
                    }
                    return new LuaFunction(Ref(L, index), luaEnv);
                default:
                    return null;
            }
        }

        static object ToNumber(IntPtr L, int index, Type u)
        {
            bool isInt = LuaAPI.lua_isinteger(L, index);
            double d = LuaAPI.lua_tonumber(L, index);
            long l = LuaAPI.lua_toint64(L, index);
            if (u.IsEnum)
            {
                return Enum.ToObject(u, l);
            }
            switch (Type.GetTypeCode(u))
            {
                case TypeCode.Double: return d;
                case TypeCode.Single: return (float)d;
                case TypeCode.Decimal: return isInt ? (decimal)l : (decimal)d;
                case TypeCode.SByte: return unchecked((sbyte)l);
                case TypeCode.Byte: return unchecked((byte)l);
                case TypeCode.Int16: return unchecked((short)l);
                case TypeCode.UInt16: return unchecked((ushort)l);
                case TypeCode.Int32: return unchecked((int)l);
                case TypeCode.UInt32: return unchecked((uint)l);
                case TypeCode.Int64: return l;
                case TypeCode.UInt64: return isInt ? unchecked((ulong)l) : (ulong)d;
                case TypeCode.Char: return unchecked((char)l);
                case TypeCode.String: return LuaAPI.lua_tostring(L, index);
            }
            if (isInt || (d == Math.Floor(d) && Math.Abs(d) < 9.2e18))
            {
                return isInt ? l : (long)d;
            }
            return d;
        }

        object ToList(IntPtr L, int index, Type type)
        {
            Type et = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
            int n = (int)LuaAPI.lua_rawlen(L, index);
            Array arr = type.IsArray ? Array.CreateInstance(et, n) : null;
            IList list = type.IsArray ? null : (IList)Activator.CreateInstance(type);
            for (int i = 0; i < n; i++)
            {
                LuaAPI.lua_rawgeti(L, index, i + 1);
                object v = GetObject(L, -1, et);
                LuaAPI.lua_settop(L, -2);
                if (arr != null)
                {
                    arr.SetValue(v, i);
                }
                else
                {
                    list.Add(v);
                }
            }
            return (object)arr ?? list;
        }

        static bool IsDictionary(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>);
        }

        /// <summary>Every key and value of the table, converted to the dictionary's K and V.</summary>
        object ToDictionary(IntPtr L, int index, Type type)
        {
            Type[] kv = type.GetGenericArguments();
            IDictionary dict = (IDictionary)Activator.CreateInstance(type);
            LuaAPI.lua_pushnil(L);
            while (LuaAPI.lua_next(L, index))
            {
                // a copy of the key is converted, so lua_next still reads the key itself
                LuaAPI.lua_pushvalue(L, -2);
                dict[GetObject(L, -1, kv[0])] = GetObject(L, -2, kv[1]);
                LuaAPI.lua_settop(L, -3);
            }
            return dict;
        }

        /// <summary>A Lua function as a delegate, through the generated XLua.DelegateBridge (one per function).</summary>
        Delegate ToDelegate(IntPtr L, int index, Type type)
        {
            IntPtr p = LuaAPI.lua_topointer(L, index);
            WeakReference<DelegateBridgeBase> w;
            DelegateBridgeBase bridge;
            if (!bridges.TryGetValue(p, out w) || !w.TryGetTarget(out bridge))
            {
                Type bt = FindType("XLua.DelegateBridge");
                if (bt == null)
                {
                    throw new InvalidCastException("a Lua function can't become " + type + ": the generated XLua.DelegateBridge is not in the build");
                }
                bridge = (DelegateBridgeBase)Activator.CreateInstance(bt, Ref(L, index), luaEnv);
                bridges[p] = new WeakReference<DelegateBridgeBase>(bridge);
            }
            Delegate d = bridge.GetDelegateByType(type);
            if (d == null)
            {
                throw new InvalidCastException("XLua.DelegateBridge has no delegate for " + type);
            }
            return d;
        }

        static int Ref(IntPtr L, int index)
        {
            LuaAPI.lua_pushvalue(L, index);
            return LuaAPI.luaL_ref(L);
        }

        /// <summary>How well the value at index fits type: 0 exact, higher worse, -1 not at all.</summary>
        internal int Cost(IntPtr L, int index, Type type)
        {
            if (type.IsByRef)
            {
                type = type.GetElementType();
            }
            Type u = Nullable.GetUnderlyingType(type) ?? type;
            bool obj = type == typeof(object);
            switch (LuaAPI.lua_type(L, index))
            {
                case LuaTypes.LUA_TNIL:
                case LuaTypes.LUA_TNONE:
                    return !type.IsValueType || u != type ? 2 : -1;
                case LuaTypes.LUA_TBOOLEAN:
                    return type == typeof(bool) ? 0 : obj ? 5 : -1;
                case LuaTypes.LUA_TNUMBER:
                    bool isInt = LuaAPI.lua_isinteger(L, index);
                    long l = LuaAPI.lua_toint64(L, index);
                    if (u.IsEnum)
                    {
                        return isInt ? 3 : 7;
                    }
                    switch (Type.GetTypeCode(u))
                    {
                        case TypeCode.Double: return isInt ? 3 : 0;
                        case TypeCode.Single: return isInt ? 3 : 1;
                        case TypeCode.Decimal: return isInt ? 4 : 2;
                        case TypeCode.Int32: return isInt ? (l == (int)l ? 0 : 4) : 6;
                        case TypeCode.Int64: return isInt ? 1 : 6;
                        case TypeCode.SByte:
                        case TypeCode.Byte:
                        case TypeCode.Int16:
                        case TypeCode.UInt16:
                        case TypeCode.UInt32:
                        case TypeCode.UInt64:
                        case TypeCode.Char:
                            return isInt ? 2 : 6;
                        case TypeCode.String:
                            return 6;
                    }
                    return obj ? 5 : -1;
                case LuaTypes.LUA_TSTRING:
                    return type == typeof(string) ? 0 : obj ? 5 : -1;
                case LuaTypes.LUA_TUSERDATA:
                    object o = FastGetCSObj(L, index);
                    if (o == null || !type.IsInstanceOfType(o))
                    {
                        return -1;
                    }
                    return o.GetType() == type ? 0 : obj ? 5 : 1;
                case LuaTypes.LUA_TTABLE:
                    if (type == typeof(LuaTable))
                    {
                        return 0;
                    }
                    if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) || IsDictionary(type))
                    {
                        return 2;
                    }
                    return obj || type == typeof(LuaBase) ? 5 : -1;
                case LuaTypes.LUA_TFUNCTION:
                    if (type == typeof(LuaFunction))
                    {
                        return 0;
                    }
                    if (typeof(Delegate).IsAssignableFrom(type))
                    {
                        return 1;
                    }
                    return obj || type == typeof(LuaBase) ? 5 : -1;
                default:
                    return obj ? 5 : -1;
            }
        }

        /// <summary>The values above errFunc as objects; the stack goes back to oldTop.</summary>
        internal object[] PopResults(IntPtr L, int errFunc, int oldTop)
        {
            try
            {
                object[] results = new object[LuaAPI.lua_gettop(L) - errFunc];
                for (int i = 0; i < results.Length; i++)
                {
                    results[i] = GetObject(L, errFunc + 1 + i, typeof(object));
                }
                return results;
            }
            finally
            {
                LuaAPI.lua_settop(L, oldTop);
            }
        }

        /// <summary>Calls a bridge helper of the Lua side; its first result as resultType (null: none).</summary>
        internal object CallHelper(int helperRef, Type resultType, params object[] args)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.L;
                int oldTop = LuaAPI.lua_gettop(L);
                LuaAPI.lua_checkstack(L, args.Length + 10);
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, helperRef);
                foreach (object a in args)
                {
                    PushAny(L, a);
                }
                if (LuaAPI.lua_pcall(L, args.Length, 1, errFunc) != 0)
                {
                    luaEnv.ThrowExceptionFromError(oldTop);
                }
                try
                {
                    return resultType == null ? null : GetObject(L, -1, resultType);
                }
                finally
                {
                    LuaAPI.lua_settop(L, oldTop);
                }
            }
        }

        // ---- types ----

        /// <summary>A type by full name ("Ns.Outer+Inner") in any loaded assembly, or null.</summary>
        internal static Type FindType(string name)
        {
            lock (typeCache)
            {
                Type t;
                if (typeCache.TryGetValue(name, out t))
                {
                    return t;
                }
                foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    try
                    {
                        t = asm.GetType(name, false);
                    }
                    catch (ArgumentException)
                    {
                        t = null;
                    }
                    if (t != null)
                    {
                        break;
                    }
                }
                typeCache[name] = t;
                return t;
            }
        }

        /// <summary>Registers a type once: through XLua.CSObjectWrap.&lt;Type&gt;Wrap when there is one, else by reflection.</summary>
        void EnsureRegistered(IntPtr L, Type type)
        {
            if (classRefs.ContainsKey(type) || registering.Contains(type))
            {
                return;
            }
            registering.Add(type);
            try
            {
                string name = (type.FullName ?? type.Name).Replace('.', '_').Replace('+', '_');
                Type wrap = FindType("XLua.CSObjectWrap." + name + "Wrap");
                MethodInfo register = wrap == null ? null : wrap.GetMethod("__Register", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(IntPtr) }, null);
                if (register != null)
                {
                    register.Invoke(null, new object[] { L });
                }
                else
                {
                    ReflectionWrap.Register(type, L, this);
                }
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfoThrow(e.InnerException);
            }
            finally
            {
                registering.Remove(type);
            }
        }

        static void ExceptionDispatchInfoThrow(Exception e)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e).Throw();
        }

        void PushMetatable(IntPtr L, Type type)
        {
            if (!metaRefs.ContainsKey(type))
            {
                EnsureRegistered(L, type);
            }
            int r;
            if (!metaRefs.TryGetValue(type, out r))
            {
                throw new InvalidOperationException(type + " is used while it registers");
            }
            LuaAPI.lua_getref(L, r);
        }

        void PushClass(IntPtr L, Type type)
        {
            EnsureRegistered(L, type);
            LuaAPI.lua_getref(L, classRefs[type]);
        }

        /// <summary>End of the object part: metatable, methods, getters, setters on top.</summary>
        internal void FinishObjectMeta(IntPtr L, Type type, Type baseType, LuaDLL.lua_CSFunction arrayIndexer, LuaDLL.lua_CSFunction arrayNewIndexer)
        {
            int meta = LuaAPI.lua_gettop(L) - 3;
            LuaAPI.lua_getref(L, objMetaRef);
            for (int i = 0; i < 4; i++)
            {
                LuaAPI.lua_pushvalue(L, meta + i);
            }
            if (baseType != null)
            {
                PushMetatable(L, baseType);
            }
            else
            {
                LuaAPI.lua_pushnil(L);
            }
            PushAny(L, arrayIndexer);
            PushAny(L, arrayNewIndexer);
            CallOrThrow(L, 7);
            LuaAPI.lua_pushvalue(L, meta);
            metaRefs[type] = LuaAPI.luaL_ref(L);
            LuaAPI.lua_settop(L, meta - 1);
        }

        /// <summary>End of the class part: class table, constructor, getters, setters on top.</summary>
        internal void FinishClass(IntPtr L, Type type)
        {
            int cls = LuaAPI.lua_gettop(L) - 3;
            LuaAPI.lua_getref(L, clsMetaRef);
            for (int i = 0; i < 4; i++)
            {
                LuaAPI.lua_pushvalue(L, cls + i);
            }
            LuaAPI.lua_pushstring(L, type.FullName ?? type.Name);
            CallOrThrow(L, 5);
            LuaAPI.lua_pushvalue(L, cls);
            classRefs[type] = LuaAPI.luaL_ref(L);
            LuaAPI.lua_settop(L, cls - 1);
        }

        static void CallOrThrow(IntPtr L, int nArgs)
        {
            if (LuaAPI.lua_pcall(L, nArgs, 0, 0) != 0)
            {
                string msg = LuaAPI.lua_tostring(L, -1);
                LuaAPI.lua_settop(L, -2);
                throw new LuaException(msg);
            }
        }

        // ---- functions the Lua side calls ----

        int ImportType(IntPtr L)
        {
            string name = LuaAPI.lua_tostring(L, 1);
            Type t = name == null ? null : FindType(name);
            if (t == null || t.IsGenericTypeDefinition)
            {
                LuaAPI.lua_pushnil(L);
            }
            else
            {
                PushClass(L, t);
            }
            return 1;
        }

        /// <summary>typeof: the System.Type of a class table's full name.</summary>
        int TypeOf(IntPtr L)
        {
            PushAny(L, FindType(LuaAPI.lua_tostring(L, 1)));
            return 1;
        }

        /// <summary>__gc: the userdata's slot is freed.</summary>
        int Collect(IntPtr L)
        {
            IntPtr p = LuaAPI.lua_touserdata(L, 1);
            if (p == IntPtr.Zero)
            {
                return 0;
            }
            int slot = Marshal.ReadInt32(p);
            Marshal.WriteInt32(p, -1);
            if (slot >= 0 && slot < objects.Count && objects[slot] != null)
            {
                object o = objects[slot];
                objects[slot] = null;
                freeSlots.Push(slot);
                int current;
                if (reverseMap.TryGetValue(o, out current) && current == slot)
                {
                    reverseMap.Remove(o);
                }
            }
            return 0;
        }

        int Equal(IntPtr L)
        {
            object a = FastGetCSObj(L, 1);
            object b = FastGetCSObj(L, 2);
            LuaAPI.lua_pushboolean(L, a == null ? b == null : a.Equals(b));
            return 1;
        }

        int ToStr(IntPtr L)
        {
            object o = FastGetCSObj(L, 1);
            // This stub gives only ToString(), or "null" when there is no object. xLua appends ":
            // " and the hash code, and shows a distinct text for a userdata that has no live
            // object.
            LuaAPI.lua_pushstring(L, o == null ? "null" : o.ToString());
            return 1;
        }

        internal void Tick()
        {
            List<IntPtr> dead = new List<IntPtr>();
            foreach (var kv in bridges)
            {
                DelegateBridgeBase b;
                if (!kv.Value.TryGetTarget(out b))
                {
                    dead.Add(kv.Key);
                }
            }
            foreach (IntPtr p in dead)
            {
                bridges.Remove(p);
            }
        }

        internal void Dispose()
        {
            foreach (GCHandle h in handles.Values)
            {
                h.Free();
            }
            handles.Clear();
            objects.Clear();
            reverseMap.Clear();
        }
    }
}
