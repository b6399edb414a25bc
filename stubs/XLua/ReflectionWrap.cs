// Stand-in for xLua's reflection fallback: registers a type that has no generated wrap through System.Reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    internal static class ReflectionWrap
    {
        /// <summary>
        /// Only these seven operators become metamethods in this stub, so objects registered here
        /// get no __eq or __mod; xLua's own reflection table also maps op_Equality and op_Modulus,
        /// among others.
        /// </summary>
        static readonly Dictionary<string, string> Operators = new Dictionary<string, string>
        {
            { "op_Addition", "__add" }, { "op_Subtraction", "__sub" }, { "op_Multiply", "__mul" },
            { "op_Division", "__div" }, { "op_UnaryNegation", "__unm" }, { "op_LessThan", "__lt" },
            { "op_LessThanOrEqual", "__le" },
        };

        internal static void Register(Type type, IntPtr L, ObjectTranslator translator)
        {
            const BindingFlags inst = BindingFlags.Public | BindingFlags.Instance;
            const BindingFlags stat = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;

            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
            foreach (var g in Methods(type, inst))
            {
                var call = new MethodWrap(type, g.Key, g.ToArray(), true);
                Utils.RegisterFunc(L, Utils.METHOD_IDX, g.Key, call.Call);
                if (g.Key == "Invoke" && typeof(Delegate).IsAssignableFrom(type))
                {
                    Utils.RegisterFunc(L, Utils.OBJ_META_IDX, "__call", call.Call);
                }
            }
            foreach (var g in Methods(type, stat))
            {
                string meta;
                if (Operators.TryGetValue(g.Key, out meta))
                {
                    Utils.RegisterFunc(L, Utils.OBJ_META_IDX, meta, new MethodWrap(type, g.Key, g.ToArray(), false).Call);
                }
            }
            foreach (MemberInfo m in Members(type, inst))
            {
                Utils.RegisterFunc(L, Utils.GETTER_IDX, m.Name, Getter(m, false));
                if (Writable(m))
                {
                    Utils.RegisterFunc(L, Utils.SETTER_IDX, m.Name, Setter(m, false));
                }
            }
            bool list = typeof(IList).IsAssignableFrom(type);
            Utils.EndObjectRegister(type, L, translator, null, null, null, list ? ListGet : null, list ? ListSet : null);

            var ctor = new MethodWrap(type, ".ctor", type.GetConstructors(), false);
            Utils.BeginClassRegister(type, L, ctor.Call, 0, 0, 0);
            foreach (var g in Methods(type, stat))
            {
                Utils.RegisterFunc(L, Utils.CLS_IDX, g.Key, new MethodWrap(type, g.Key, g.ToArray(), false).Call);
            }
            foreach (MemberInfo m in Members(type, stat))
            {
                Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, m.Name, Getter(m, true));
                if (Writable(m))
                {
                    Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, m.Name, Setter(m, true));
                }
            }
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>list[i] from Lua (0-based, as in C#).</summary>
        static int ListGet(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IList list = (IList)translator.FastGetCSObj(L, 1);
            translator.PushAny(L, list[LuaAPI.xlua_tointeger(L, 2)]);
            return 1;
        }

        static int ListSet(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            IList list = (IList)translator.FastGetCSObj(L, 1);
            Type t = list.GetType();
            Type et = t.IsArray ? t.GetElementType() : t.IsGenericType ? t.GetGenericArguments()[0] : typeof(object);
            list[LuaAPI.xlua_tointeger(L, 2)] = translator.GetObject(L, 3, et);
            return 0;
        }

        static int Depth(Type t)
        {
            int d = 0;
            for (; t != null; t = t.BaseType)
            {
                d++;
            }
            return d;
        }

        static bool Usable(Type t)
        {
            if (t.IsByRef)
            {
                t = t.GetElementType();
            }
            return !t.IsPointer && !t.IsByRefLike && !t.ContainsGenericParameters;
        }

        /// <summary>Overload groups by name, the most derived first.</summary>
        static IEnumerable<IGrouping<string, MethodInfo>> Methods(Type type, BindingFlags flags)
        {
            return type.GetMethods(flags)
                .Where(m => !m.IsGenericMethodDefinition && Usable(m.ReturnType) && m.GetParameters().All(p => Usable(p.ParameterType)))
                .OrderByDescending(m => Depth(m.DeclaringType))
                .GroupBy(m => m.Name);
        }

        /// <summary>Fields and non-indexed properties, one per name (the most derived).</summary>
        static IEnumerable<MemberInfo> Members(Type type, BindingFlags flags)
        {
            var found = new Dictionary<string, MemberInfo>();
            IEnumerable<MemberInfo> all = type.GetFields(flags).Where(f => Usable(f.FieldType)).Cast<MemberInfo>()
                .Concat(type.GetProperties(flags).Where(p => p.GetIndexParameters().Length == 0 && p.CanRead && Usable(p.PropertyType)));
            foreach (MemberInfo m in all.OrderByDescending(m => Depth(m.DeclaringType)))
            {
                if (!found.ContainsKey(m.Name))
                {
                    found[m.Name] = m;
                }
            }
            return found.Values;
        }

        static bool Writable(MemberInfo m)
        {
            FieldInfo f = m as FieldInfo;
            if (f != null)
            {
                return !f.IsInitOnly && !f.IsLiteral;
            }
            PropertyInfo p = (PropertyInfo)m;
            return p.CanWrite && p.SetMethod != null && p.SetMethod.IsPublic;
        }

        static lua_CSFunction Getter(MemberInfo m, bool isStatic)
        {
            return L =>
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                object self = isStatic ? null : translator.FastGetCSObj(L, 1);
                if (!isStatic && self == null)
                {
                    return LuaAPI.luaL_error(L, "reading " + m.Name + " of a non-C# value");
                }
                object v;
                try
                {
                    v = m is PropertyInfo ? ((PropertyInfo)m).GetValue(self) : ((FieldInfo)m).GetValue(self);
                }
                catch (TargetInvocationException e)
                {
                    return LuaAPI.luaL_error(L, MethodWrap.Message(e.InnerException));
                }
                translator.PushAny(L, v);
                return 1;
            };
        }

        static lua_CSFunction Setter(MemberInfo m, bool isStatic)
        {
            Type t = m is PropertyInfo ? ((PropertyInfo)m).PropertyType : ((FieldInfo)m).FieldType;
            return L =>
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                object self = isStatic ? null : translator.FastGetCSObj(L, 1);
                if (!isStatic && self == null)
                {
                    return LuaAPI.luaL_error(L, "writing " + m.Name + " of a non-C# value");
                }
                int idx = isStatic ? 1 : 2;
                if (translator.Cost(L, idx, t) < 0)
                {
                    return LuaAPI.luaL_error(L, "invalid value for " + m.Name + " (" + t.Name + ")");
                }
                object v = translator.GetObject(L, idx, t);
                try
                {
                    if (m is PropertyInfo)
                    {
                        ((PropertyInfo)m).SetValue(self, v);
                    }
                    else
                    {
                        ((FieldInfo)m).SetValue(self, v);
                    }
                }
                catch (TargetInvocationException e)
                {
                    return LuaAPI.luaL_error(L, MethodWrap.Message(e.InnerException));
                }
                return 0;
            };
        }
    }

    /// <summary>
    /// One method group (or the constructors) called from Lua: the overload is chosen by the Lua
    /// argument types; params arrays, optional parameters, and out/ref values as extra results.
    /// </summary>
    internal sealed class MethodWrap
    {
        readonly Type type;
        readonly string name;
        readonly MethodBase[] methods;
        readonly bool hasSelf;
        readonly bool isCtor;

        internal MethodWrap(Type type, string name, MethodBase[] methods, bool hasSelf)
        {
            this.type = type;
            this.name = name;
            this.methods = methods;
            this.hasSelf = hasSelf;
            isCtor = name == ".ctor";
        }

        internal static string Message(Exception e)
        {
            return "c# exception:" + e.GetType().Name + ": " + e.Message;
        }

        internal int Call(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int top = LuaAPI.lua_gettop(L);
            int start = hasSelf || isCtor ? 2 : 1;
            object self = null;
            if (hasSelf)
            {
                self = translator.FastGetCSObj(L, 1);
                if (self == null)
                {
                    return LuaAPI.luaL_error(L, "call " + type.Name + "." + name + " on a C# object (with ':')");
                }
            }
            MethodBase best = null;
            int bestCost = int.MaxValue;
            // The overload with the lowest total cost wins here, and a tie keeps the earlier one.
            // xLua's own method wrap instead calls the first overload whose argument check passes,
            // so with several matching overloads the two can choose differently.
            foreach (MethodBase m in methods)
            {
                int c = Cost(translator, L, m.GetParameters(), start, top);
                if (c >= 0 && c < bestCost)
                {
                    best = m;
                    bestCost = c;
                }
            }
            if (best == null)
            {
                if (isCtor && type.IsValueType && top < start)
                {
                    translator.PushAny(L, Activator.CreateInstance(type));
                    return 1;
                }
                return LuaAPI.luaL_error(L, "invalid arguments to " + type.Name + "." + name);
            }
            ParameterInfo[] ps = best.GetParameters();
            object[] args = Args(translator, L, ps, start, top);
            object ret;
            try
            {
                ret = isCtor ? ((ConstructorInfo)best).Invoke(args) : best.Invoke(self, args);
            }
            catch (TargetInvocationException e)
            {
                return LuaAPI.luaL_error(L, Message(e.InnerException));
            }
            int n = 0;
            if (isCtor || ((MethodInfo)best).ReturnType != typeof(void))
            {
                translator.PushAny(L, ret);
                n++;
            }
            for (int i = 0; i < ps.Length; i++)
            {
                if (ps[i].ParameterType.IsByRef)
                {
                    translator.PushAny(L, args[i]);
                    n++;
                }
            }
            return n;
        }

        static bool IsParams(ParameterInfo[] ps, int i)
        {
            return i == ps.Length - 1 && ps[i].ParameterType.IsArray && ps[i].IsDefined(typeof(ParamArrayAttribute), false);
        }

        static bool IsOut(ParameterInfo p)
        {
            return p.IsOut && p.ParameterType.IsByRef;
        }

        static int Cost(ObjectTranslator translator, IntPtr L, ParameterInfo[] ps, int li, int top)
        {
            int cost = 0;
            for (int i = 0; i < ps.Length; i++)
            {
                Type pt = ps[i].ParameterType;
                if (IsOut(ps[i]))
                {
                    continue;
                }
                if (IsParams(ps, i) && !(li == top && translator.Cost(L, li, pt) >= 0))
                {
                    for (; li <= top; li++)
                    {
                        int e = translator.Cost(L, li, pt.GetElementType());
                        if (e < 0)
                        {
                            return -1;
                        }
                        cost += e;
                    }
                    cost += 1;
                    continue;
                }
                if (li > top)
                {
                    if (!ps[i].IsOptional)
                    {
                        return -1;
                    }
                    cost += 1;
                    continue;
                }
                int c = translator.Cost(L, li++, pt);
                if (c < 0)
                {
                    return -1;
                }
                cost += c;
            }
            return li > top ? cost : -1;
        }

        static object[] Args(ObjectTranslator translator, IntPtr L, ParameterInfo[] ps, int li, int top)
        {
            object[] args = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                Type pt = ps[i].ParameterType;
                if (IsOut(ps[i]))
                {
                    continue;
                }
                if (IsParams(ps, i) && !(li == top && translator.Cost(L, li, pt) >= 0))
                {
                    Type et = pt.GetElementType();
                    Array arr = Array.CreateInstance(et, Math.Max(0, top - li + 1));
                    for (int k = 0; li <= top; k++, li++)
                    {
                        arr.SetValue(translator.GetObject(L, li, et), k);
                    }
                    args[i] = arr;
                    continue;
                }
                if (li > top)
                {
                    object d = ps[i].HasDefaultValue ? ps[i].DefaultValue : null;
                    args[i] = d != null && pt.IsEnum ? Enum.ToObject(pt, d) : d;
                    continue;
                }
                args[i] = translator.GetObject(L, li++, pt);
            }
            return args;
        }
    }
}
