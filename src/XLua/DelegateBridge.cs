/*
 * Lets C# code call one Lua function through typed delegates or through a multi-step call session,
 * all on a Lua state guarded by luaEnv.luaEnvLock. Each __Gen_Delegate_Imp method is a
 * fixed-signature body: it takes the lock and has pcall_prepare stage the error handler and the
 * referenced function. It then pushes its C# arguments, runs PCall, reads any results from just
 * above the handler and cuts the stack back. GetDelegateByType picks one of these bodies for a
 * requested delegate type. InvokeSessionStart, InParam or InParams, Invoke, OutParam and
 * InvokeSessionEnd or InvokeSessionEndWithResult hold the lock between calls and track nested
 * sessions with _oldTop and _stack. The generic Action and Func overloads do a whole call in one
 * locked step, pushing arguments with PushByType.
 */
using System;
using System.Collections.Generic;


using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.Events;
using Tutorial;
using System.Collections.Generic;
using cn.sharesdk.unity3d;
using UnityEngine.UI.Extensions;
using RealStatePtr = System.IntPtr;

namespace XLua
{
    /// <summary>
    /// Binds one Lua function reference to C# call paths. Every path here, whether an Imp body, a
    /// session or the generic Action and Func, fetches the function through luaReference, so an
    /// instance always calls the same Lua function.
    /// </summary>
    public class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Static, so all instances share it; it starts as an empty array rather than null, so code
        /// that walks it before anything is stored sees zero entries.
        /// </summary>
        internal static DelegateBridge[] DelegateBridgeList = new DelegateBridge[0];
        
        /// <summary>
        /// Starts false from its initializer, but the static constructor runs after field
        /// initializers and sets it to true, so any read through the class sees true.
        /// </summary>
        public static bool Gen_Flag = false;
        
        /// <summary>
        /// Runs once, before the first instance is built or any static member is read, which is why
        /// Gen_Flag cannot be observed as false from outside the class.
        /// </summary>
        static DelegateBridge() { Gen_Flag = true; }
        
        /// <summary>
        /// Hands the function reference and environment to DelegateBridgeBase; luaReference and
        /// errorFuncRef, used unqualified below and not declared in this class, are inherited
        /// members.
        /// </summary>
        public DelegateBridge(int reference, LuaEnv luaenv) : base(reference, luaenv) { }
        
        /// <summary>
        /// Stack height recorded by InvokeSessionStart for the session now open. The handler then
        /// sits at _oldTop + 1 and the function at _oldTop + 2, and results are read from _oldTop +
        /// 2 onward after Invoke.
        /// </summary>
        private int _oldTop;
        
        
        /// <summary>
        /// Holds the enclosing session's _oldTop while a nested session on the same instance runs,
        /// so sessions unwind last in, first out; each InvokeSessionEnd or failing Invoke pops
        /// exactly one entry.
        /// </summary>
        private Stack<int> _stack = new Stack<int>();
        
        
        
        
        /// <summary>
        /// Zero-argument, no-result body that GetDelegateByType uses for Action, UnityAction and
        /// TweenCallback. With nothing pushed after the prepare step, PCall is told 0 arguments and
        /// 0 results.
        /// </summary>
        public void __Gen_Delegate_Imp0()
        {
            
		    // The lock serialises use of the shared Lua state across prepare, call and stack
		    // reset; the lock statement releases it even when PCall throws.
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                // pcall_prepare returns the handler's index, and the function sits just above it,
                // as the later reads at errFunc + 1 assume. Example: with 4 slots on entry,
                // errFunc is 5 and the function is at 6; lua_settop(L, errFunc - 1) later returns
                // the height to 4.
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                
                
                // PCall throws on a nonzero status, so the settop below only runs when the Lua
                // function returned normally.
                PCall(L, 0, 0, errFunc);
                
                
                
                
                // Removes the handler left on the stack after a zero-result call, restoring the
                // height seen before pcall_prepare; without it every call would leave one extra
                // slot behind.
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Single-string body shared by UnityAction&lt;string&gt; and Action&lt;string&gt;; the Lua
        /// function receives p0 as its only argument.
        /// </summary>
        public void __Gen_Delegate_Imp1(string p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
				// One value pushed means PCall gets nArgs 1; the count must match the pushes, or
				// Lua would treat a different slot as the function.
				LuaDLL.Lua.lua_pushstring(L, p0);
                
                
                PCall(L, 1, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Passes a GameObject through translator.Push, which decides how the C# object appears in
        /// Lua; backs Action&lt;GameObject&gt;.
        /// </summary>
        public void __Gen_Delegate_Imp2(UnityEngine.GameObject p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Backs Func&lt;object&gt;. PCall asks for exactly one result, so Lua pads a missing
        /// return with nil and drops extra ones, and the value lands at errFunc + 1 because the
        /// call replaced the function slot with its results.
        /// </summary>
        public object __Gen_Delegate_Imp3()
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                PCall(L, 0, 1, errFunc);
                
                // Converting with typeof(object) accepts whatever the Lua value becomes, so this
                // body needs no cast, unlike the typed returns below.
                object __gen_ret = translator.GetObject(L, errFunc + 1, typeof(object));
                
                // The result is extracted before this reset; reading after settop would address a
                // slot that has already been dropped.
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// Pushes the float with lua_pushnumber, the general Lua number push; one body serves
        /// UnityAction&lt;float&gt; and Action&lt;float&gt;.
        /// </summary>
        public void __Gen_Delegate_Imp4(float p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
				// The float widens implicitly to the parameter type of lua_pushnumber, so no
				// explicit conversion appears here.
				LuaDLL.Lua.lua_pushnumber(L, p0);
                
                
                PCall(L, 1, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Uses the integer push xlua_pushinteger rather than lua_pushnumber for the int argument;
        /// shared by UnityAction&lt;int&gt; and Action&lt;int&gt;.
        /// </summary>
        public void __Gen_Delegate_Imp5(int p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
				LuaDLL.Lua.xlua_pushinteger(L, p0);
                
                
                PCall(L, 1, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// ResourceInfo goes through the translator like the other non-primitive C# types in this
        /// class; one argument, no result.
        /// </summary>
        public void __Gen_Delegate_Imp6(ResourceInfo p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Maps bool to lua_pushboolean; the same body serves Action&lt;bool&gt; and
        /// UnityAction&lt;bool&gt;, since their signatures agree.
        /// </summary>
        public void __Gen_Delegate_Imp7(bool p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
				LuaDLL.Lua.lua_pushboolean(L, p0);
                
                
                PCall(L, 1, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Arguments are pushed left to right, so p0 becomes the Lua function's first parameter and
        /// p1 its second, and PCall gets 2.
        /// </summary>
        public void __Gen_Delegate_Imp8(bool p0, string p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
				LuaDLL.Lua.lua_pushboolean(L, p0);
                
				LuaDLL.Lua.lua_pushstring(L, p1);
                
                
                PCall(L, 2, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Three pushes give three arguments: a bool and then two strings in declared order,
        /// matching Action&lt;bool, string, string&gt;.
        /// </summary>
        public void __Gen_Delegate_Imp9(bool p0, string p1, string p2)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
				LuaDLL.Lua.lua_pushboolean(L, p0);
                
				LuaDLL.Lua.lua_pushstring(L, p1);
                
				LuaDLL.Lua.lua_pushstring(L, p2);
                
                
                PCall(L, 3, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Single StreamLoader argument through the translator; no value is read back.
        /// </summary>
        public void __Gen_Delegate_Imp10(StreamLoader p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Mixes a translator push for p0 with a raw string push for p1; both land in order, so the
        /// Lua function sees the loader first and the string second.
        /// </summary>
        public void __Gen_Delegate_Imp11(StreamLoader p0, string p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
                
				LuaDLL.Lua.lua_pushstring(L, p1);
                
                
                PCall(L, 2, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// One ClientResponse argument through the translator, with no result requested, for
        /// Action&lt;ClientResponse&gt;.
        /// </summary>
        public void __Gen_Delegate_Imp12(ClientResponse p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Backs Action&lt;object&gt;; PushAny is used here instead of the typed Push elsewhere
        /// because p0 is only known as object.
        /// </summary>
        public void __Gen_Delegate_Imp13(object p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Matches ShareSDK.EventHandler: an int, two enum values through the translator and a
        /// Hashtable, giving PCall 4 arguments in that order.
        /// </summary>
        public void __Gen_Delegate_Imp14(int p0, cn.sharesdk.unity3d.ResponseState p1, cn.sharesdk.unity3d.PlatformType p2, System.Collections.Hashtable p3)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                // The translator is fetched before this plain integer push because p1 to p3 need
                // it right after.
                LuaDLL.Lua.xlua_pushinteger(L, p0);
                
                translator.Push(L, p1);
                
                translator.Push(L, p2);
                
                translator.Push(L, p3);
                
                
                PCall(L, 4, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Vector2 has its own translator method, PushUnityEngineVector2, instead of the general
        /// Push used for reference types.
        /// </summary>
        public void __Gen_Delegate_Imp15(UnityEngine.Vector2 p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushUnityEngineVector2(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Vector2 followed by bool, for UnityAction&lt;Vector2, bool&gt;; two arguments, no
        /// result.
        /// </summary>
        public void __Gen_Delegate_Imp16(UnityEngine.Vector2 p0, bool p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushUnityEngineVector2(L, p0);
                
				LuaDLL.Lua.lua_pushboolean(L, p1);
                
                
                PCall(L, 2, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Pushes the ulong with lua_pushuint64, so the unsigned 64-bit value is handed over whole
        /// rather than through a narrower integer push.
        /// </summary>
        public void __Gen_Delegate_Imp17(ulong p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
				LuaDLL.Lua.lua_pushuint64(L, p0);
                
                
                PCall(L, 1, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Backs Func&lt;LoopListView2, int, LoopListViewItem2&gt;: the list view and an index go
        /// in, and the single Lua result is converted and cast to LoopListViewItem2.
        /// </summary>
        public LoopListViewItem2 __Gen_Delegate_Imp18(UnityEngine.UI.Extensions.LoopListView2 p0, int p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
                
				LuaDLL.Lua.xlua_pushinteger(L, p1);
                
                
                PCall(L, 2, 1, errFunc);
                
                // If GetObject yields an object of another type, this cast throws
                // InvalidCastException, and the lock statement still releases the lock.
                LoopListViewItem2 __gen_ret = (LoopListViewItem2)translator.GetObject(L, errFunc + 1, typeof(LoopListViewItem2));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// Backs FDelegate: two arguments and two results, where the first Lua result becomes the
        /// int return value and the second fills the out parameter p2.
        /// </summary>
        public int __Gen_Delegate_Imp19(int p0, string p1, out Tutorial.CSCallLua.DClass p2)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.xlua_pushinteger(L, p0);
                
				LuaDLL.Lua.lua_pushstring(L, p1);
                
                
                // Example: with errFunc 5, after the call the first result sits at 6 and the
                // second at 7; lua_settop(L, 4) then removes the handler and both results.
                PCall(L, 2, 2, errFunc);
                
                // Both reads happen before the settop; their order is free, since neither read
                // moves the slots.
                p2 = (Tutorial.CSCallLua.DClass)translator.GetObject(L, errFunc + 2, typeof(Tutorial.CSCallLua.DClass));
                    
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// Backs GetE: the one Lua result is turned into a System.Action by translator.GetDelegate
        /// and handed back to the caller.
        /// </summary>
        public System.Action __Gen_Delegate_Imp20()
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                PCall(L, 0, 1, errFunc);
                
                System.Action __gen_ret = translator.GetDelegate<System.Action>(L, errFunc + 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// Two ints and an object go in; the single result is read with xlua_touint as an unsigned
        /// 32-bit value.
        /// </summary>
        public uint __Gen_Delegate_Imp21(int p0, int p1, object p2)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.xlua_pushinteger(L, p0);
                
				LuaDLL.Lua.xlua_pushinteger(L, p1);
                
                translator.PushAny(L, p2);
                
                
                PCall(L, 3, 1, errFunc);
                
                
                    
                uint __gen_ret = LuaDLL.Lua.xlua_touint(L, errFunc + 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// Pushes the uint with xlua_pushuint, so values above int.MaxValue do not pass through a
        /// signed int.
        /// </summary>
        public void __Gen_Delegate_Imp22(uint p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
				LuaDLL.Lua.xlua_pushuint(L, p0);
                
                
                PCall(L, 1, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// One object in, one GameObject out; the result's type is fixed by the typeof passed to
        /// GetObject and the matching cast.
        /// </summary>
        public UnityEngine.GameObject __Gen_Delegate_Imp23(object p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// Same one-in, one-out shape as the GameObject body above, with the result converted and
        /// cast to AudioClip.
        /// </summary>
        public UnityEngine.AudioClip __Gen_Delegate_Imp24(object p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                UnityEngine.AudioClip __gen_ret = (UnityEngine.AudioClip)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.AudioClip));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// The result is read with lua_toboolean, which follows Lua truthiness: nil and false give
        /// false, and any other value gives true, including 0 and an empty string.
        /// </summary>
        public bool __Gen_Delegate_Imp25(object p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                    
                // Read before the settop, for the same reason as every other result read here.
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// Zero arguments and a bool result; a Lua function that returns nothing yields false,
        /// because PCall pads the missing result with nil.
        /// </summary>
        public bool __Gen_Delegate_Imp26()
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                
                PCall(L, 0, 1, errFunc);
                
                
                    
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// Has a variadic tail: each element of p2 is pushed through PushAny after p0 and p1, so
        /// each one becomes its own Lua argument.
        /// </summary>
        public void __Gen_Delegate_Imp27(object p0, int p1, object[] p2)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
				LuaDLL.Lua.xlua_pushinteger(L, p1);
                
                // A null array adds no arguments rather than throwing.
                if(p2 != null) {
                    for(int __gen_i = 0; __gen_i < p2.Length; ++__gen_i) {
                        translator.PushAny(L, p2[__gen_i]);
                        
                    }
                }
                
                // Example: a 3-element p2 gives 2 + 3 = 5 arguments, and a null p2 gives 2; the
                // count must track exactly what the loop pushed.
                PCall(L, 2 + (p2 != null ? p2.Length : 0), 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Two object arguments through PushAny, no result.
        /// </summary>
        public void __Gen_Delegate_Imp28(object p0, object p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                
                PCall(L, 2, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// An object then an int; the int uses the integer push, not PushAny.
        /// </summary>
        public void __Gen_Delegate_Imp29(object p0, int p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
				LuaDLL.Lua.xlua_pushinteger(L, p1);
                
                
                PCall(L, 2, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// The object, int and float are pushed with PushAny, xlua_pushinteger and lua_pushnumber
        /// respectively, in declared order.
        /// </summary>
        public void __Gen_Delegate_Imp30(object p0, int p1, float p2)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
				LuaDLL.Lua.xlua_pushinteger(L, p1);
                
				LuaDLL.Lua.lua_pushnumber(L, p2);
                
                
                PCall(L, 3, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Two ints in; the single result comes back as a C# string through lua_tostring, read
        /// before the stack is cut back.
        /// </summary>
        public string __Gen_Delegate_Imp31(int p0, int p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
				LuaDLL.Lua.xlua_pushinteger(L, p0);
                
				LuaDLL.Lua.xlua_pushinteger(L, p1);
                
                
                PCall(L, 2, 1, errFunc);
                
                
                    
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errFunc + 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// An object and two Vector3 values; each vector goes through PushUnityEngineVector3,
        /// giving 3 arguments.
        /// </summary>
        public void __Gen_Delegate_Imp32(object p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.PushUnityEngineVector3(L, p1);
                
                translator.PushUnityEngineVector3(L, p2);
                
                
                PCall(L, 3, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// An object and a bool in, a string out through lua_tostring.
        /// </summary>
        public string __Gen_Delegate_Imp33(object p0, bool p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
				LuaDLL.Lua.lua_pushboolean(L, p1);
                
                
                PCall(L, 2, 1, errFunc);
                
                
                    
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errFunc + 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// No arguments; the single result is read as an int through xlua_tointeger.
        /// </summary>
        public int __Gen_Delegate_Imp34()
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                
                PCall(L, 0, 1, errFunc);
                
                
                    
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// Three object arguments through PushAny, no result.
        /// </summary>
        public void __Gen_Delegate_Imp35(object p0, object p1, object p2)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                translator.PushAny(L, p2);
                
                
                PCall(L, 3, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Pushes the long with lua_pushint64, so the full signed 64-bit value reaches Lua; the
        /// result comes back as a string.
        /// </summary>
        public string __Gen_Delegate_Imp36(long p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
				LuaDLL.Lua.lua_pushint64(L, p0);
                
                
                PCall(L, 1, 1, errFunc);
                
                
                    
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errFunc + 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// One object in, one string out.
        /// </summary>
        public string __Gen_Delegate_Imp37(object p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                    
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errFunc + 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// One object in; the result is converted to and cast as Texture2D.
        /// </summary>
        public UnityEngine.Texture2D __Gen_Delegate_Imp38(object p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                UnityEngine.Texture2D __gen_ret = (UnityEngine.Texture2D)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Texture2D));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// No arguments; the single result is cast to GameObject.
        /// </summary>
        public UnityEngine.GameObject __Gen_Delegate_Imp39()
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                PCall(L, 0, 1, errFunc);
                
                UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// An int in, an int[] out; the cast relies on GetObject producing an int[] when asked for
        /// typeof(int[]).
        /// </summary>
        public int[] __Gen_Delegate_Imp40(int p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.xlua_pushinteger(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                int[] __gen_ret = (int[])translator.GetObject(L, errFunc + 1, typeof(int[]));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// Two floats in and one number out; lua_tonumber's value is narrowed to float by the
        /// explicit cast, so precision beyond float is lost.
        /// </summary>
        public float __Gen_Delegate_Imp41(float p0, float p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
				LuaDLL.Lua.lua_pushnumber(L, p0);
                
				LuaDLL.Lua.lua_pushnumber(L, p1);
                
                
                PCall(L, 2, 1, errFunc);
                
                
                    
                float __gen_ret = (float)LuaDLL.Lua.lua_tonumber(L, errFunc + 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// An object and two floats pushed as Lua numbers, no result.
        /// </summary>
        public void __Gen_Delegate_Imp42(object p0, float p1, float p2)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
				LuaDLL.Lua.lua_pushnumber(L, p1);
                
				LuaDLL.Lua.lua_pushnumber(L, p2);
                
                
                PCall(L, 3, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// No arguments; the result is converted and cast to ShareSDK.
        /// </summary>
        public cn.sharesdk.unity3d.ShareSDK __Gen_Delegate_Imp43()
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                PCall(L, 0, 1, errFunc);
                
                cn.sharesdk.unity3d.ShareSDK __gen_ret = (cn.sharesdk.unity3d.ShareSDK)translator.GetObject(L, errFunc + 1, typeof(cn.sharesdk.unity3d.ShareSDK));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// Two ints through the integer push, no result.
        /// </summary>
        public void __Gen_Delegate_Imp44(int p0, int p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
				LuaDLL.Lua.xlua_pushinteger(L, p0);
                
				LuaDLL.Lua.xlua_pushinteger(L, p1);
                
                
                PCall(L, 2, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// A bool first, then two objects through PushAny, giving 3 arguments.
        /// </summary>
        public void __Gen_Delegate_Imp45(bool p0, object p1, object p2)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_pushboolean(L, p0);
                
                translator.PushAny(L, p1);
                
                translator.PushAny(L, p2);
                
                
                PCall(L, 3, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// No arguments; the single result is returned as a string through lua_tostring.
        /// </summary>
        public string __Gen_Delegate_Imp46()
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                
                PCall(L, 0, 1, errFunc);
                
                
                    
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errFunc + 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// An object, a bool and an object in; the Lua result is converted and cast to
        /// System.Collections.IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp47(object p0, bool p1, object p2)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
				LuaDLL.Lua.lua_pushboolean(L, p1);
                
                translator.PushAny(L, p2);
                
                
                PCall(L, 3, 1, errFunc);
                
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// Two objects in, an IEnumerator out, converted the same way as the three-argument version
        /// above.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp48(object p0, object p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                
                PCall(L, 2, 1, errFunc);
                
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// No arguments; the result is cast to DataManager.
        /// </summary>
        public DataManager __Gen_Delegate_Imp49()
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                PCall(L, 0, 1, errFunc);
                
                DataManager __gen_ret = (DataManager)translator.GetObject(L, errFunc + 1, typeof(DataManager));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// Two objects in, a ResourceInfo out.
        /// </summary>
        public ResourceInfo __Gen_Delegate_Imp50(object p0, object p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                
                PCall(L, 2, 1, errFunc);
                
                ResourceInfo __gen_ret = (ResourceInfo)translator.GetObject(L, errFunc + 1, typeof(ResourceInfo));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// No arguments; the result is cast to IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp51()
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                PCall(L, 0, 1, errFunc);
                
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// An object, a bool and an int in that order; no result.
        /// </summary>
        public void __Gen_Delegate_Imp52(object p0, bool p1, int p2)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
				LuaDLL.Lua.lua_pushboolean(L, p1);
                
				LuaDLL.Lua.xlua_pushinteger(L, p2);
                
                
                PCall(L, 3, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// An int then a bool, no result.
        /// </summary>
        public void __Gen_Delegate_Imp53(int p0, bool p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
				LuaDLL.Lua.xlua_pushinteger(L, p0);
                
				LuaDLL.Lua.lua_pushboolean(L, p1);
                
                
                PCall(L, 2, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// One object in, an IEnumerator out.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp54(object p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// An object and two ints, no result.
        /// </summary>
        public void __Gen_Delegate_Imp55(object p0, int p1, int p2)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
				LuaDLL.Lua.xlua_pushinteger(L, p1);
                
				LuaDLL.Lua.xlua_pushinteger(L, p2);
                
                
                PCall(L, 3, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Two objects then an int, no result.
        /// </summary>
        public void __Gen_Delegate_Imp56(object p0, object p1, int p2)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
				LuaDLL.Lua.xlua_pushinteger(L, p2);
                
                
                PCall(L, 3, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Four object arguments, each through PushAny, no result.
        /// </summary>
        public void __Gen_Delegate_Imp57(object p0, object p1, object p2, object p3)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                translator.PushAny(L, p2);
                
                translator.PushAny(L, p3);
                
                
                PCall(L, 4, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Five arguments, the largest fixed count in this class: an object, an int, two ShareSDK
        /// enum values through translator.Push, and a trailing object through PushAny.
        /// </summary>
        public void __Gen_Delegate_Imp58(object p0, int p1, cn.sharesdk.unity3d.ResponseState p2, cn.sharesdk.unity3d.PlatformType p3, object p4)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
				LuaDLL.Lua.xlua_pushinteger(L, p1);
                
                translator.Push(L, p2);
                
                translator.Push(L, p3);
                
                translator.PushAny(L, p4);
                
                
                PCall(L, 5, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// An object and a PlatformType; the enum goes through the typed Push, the object through
        /// PushAny.
        /// </summary>
        public void __Gen_Delegate_Imp59(object p0, cn.sharesdk.unity3d.PlatformType p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.Push(L, p1);
                
                
                PCall(L, 2, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// One object in; the result is cast to UIMsgModule.
        /// </summary>
        public UIMsgModule __Gen_Delegate_Imp60(object p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                UIMsgModule __gen_ret = (UIMsgModule)translator.GetObject(L, errFunc + 1, typeof(UIMsgModule));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// One object in; the result is cast to UIPopWindow.
        /// </summary>
        public UIPopWindow __Gen_Delegate_Imp61(object p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                UIPopWindow __gen_ret = (UIPopWindow)translator.GetObject(L, errFunc + 1, typeof(UIPopWindow));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// An object and a bool, no result.
        /// </summary>
        public void __Gen_Delegate_Imp62(object p0, bool p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
				LuaDLL.Lua.lua_pushboolean(L, p1);
                
                
                PCall(L, 2, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// No arguments; the result is cast to GameSocket.
        /// </summary>
        public GameSocket __Gen_Delegate_Imp63()
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                PCall(L, 0, 1, errFunc);
                
                GameSocket __gen_ret = (GameSocket)translator.GetObject(L, errFunc + 1, typeof(GameSocket));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// The ushort p2 widens implicitly to the int parameter of xlua_pushinteger; every ushort
        /// fits, so no value is lost.
        /// </summary>
        public void __Gen_Delegate_Imp64(object p0, object p1, ushort p2)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
				LuaDLL.Lua.xlua_pushinteger(L, p2);
                
                
                PCall(L, 3, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Two objects in; the bool result follows the same Lua truthiness rule as the other
        /// lua_toboolean reads here.
        /// </summary>
        public bool __Gen_Delegate_Imp65(object p0, object p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                
                PCall(L, 2, 1, errFunc);
                
                
                    
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// Two objects and a trailing bool, no result.
        /// </summary>
        public void __Gen_Delegate_Imp66(object p0, object p1, bool p2)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
				LuaDLL.Lua.lua_pushboolean(L, p2);
                
                
                PCall(L, 3, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Two objects in; the result is cast to a Transform array.
        /// </summary>
        public UnityEngine.Transform[] __Gen_Delegate_Imp67(object p0, object p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                
                PCall(L, 2, 1, errFunc);
                
                UnityEngine.Transform[] __gen_ret = (UnityEngine.Transform[])translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Transform[]));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// An object and an int in; the result is cast to Transform.
        /// </summary>
        public UnityEngine.Transform __Gen_Delegate_Imp68(object p0, int p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
				LuaDLL.Lua.xlua_pushinteger(L, p1);
                
                
                PCall(L, 2, 1, errFunc);
                
                UnityEngine.Transform __gen_ret = (UnityEngine.Transform)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Transform));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// Two objects in; the result is cast to Transform.
        /// </summary>
        public UnityEngine.Transform __Gen_Delegate_Imp69(object p0, object p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                
                PCall(L, 2, 1, errFunc);
                
                UnityEngine.Transform __gen_ret = (UnityEngine.Transform)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Transform));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// Two objects in; the result is read as an int through xlua_tointeger.
        /// </summary>
        public int __Gen_Delegate_Imp70(object p0, object p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                
                PCall(L, 2, 1, errFunc);
                
                
                    
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// Two objects in; the result is cast to UnityEngine.Object.
        /// </summary>
        public UnityEngine.Object __Gen_Delegate_Imp71(object p0, object p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                
                PCall(L, 2, 1, errFunc);
                
                UnityEngine.Object __gen_ret = (UnityEngine.Object)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Object));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// One object in; the result is read as an int.
        /// </summary>
        public int __Gen_Delegate_Imp72(object p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                    
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// One object in; the result is cast to Transform.
        /// </summary>
        public UnityEngine.Transform __Gen_Delegate_Imp73(object p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                UnityEngine.Transform __gen_ret = (UnityEngine.Transform)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Transform));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// Two objects and a Vector3 through PushUnityEngineVector3, no result.
        /// </summary>
        public void __Gen_Delegate_Imp74(object p0, object p1, UnityEngine.Vector3 p2)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                translator.PushUnityEngineVector3(L, p2);
                
                
                PCall(L, 3, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Two objects in; the result is cast to GameObject.
        /// </summary>
        public UnityEngine.GameObject __Gen_Delegate_Imp75(object p0, object p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                
                PCall(L, 2, 1, errFunc);
                
                UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// The Matrix4x4 goes through the general translator.Push, whereas Vector2, Vector3 and
        /// Quaternion have dedicated push methods in this class.
        /// </summary>
        public void __Gen_Delegate_Imp76(object p0, UnityEngine.Matrix4x4 p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.Push(L, p1);
                
                
                PCall(L, 2, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// One object in; the result is cast to a Transform array.
        /// </summary>
        public UnityEngine.Transform[] __Gen_Delegate_Imp77(object p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                UnityEngine.Transform[] __gen_ret = (UnityEngine.Transform[])translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Transform[]));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// One object in; the result is cast to CharacterController.
        /// </summary>
        public UnityEngine.CharacterController __Gen_Delegate_Imp78(object p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                UnityEngine.CharacterController __gen_ret = (UnityEngine.CharacterController)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.CharacterController));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// One object in; the Vector3 result is read through translator.Get with an out parameter
        /// instead of GetObject plus a cast.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp79(object p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// An object and a Vector3, no result.
        /// </summary>
        public void __Gen_Delegate_Imp80(object p0, UnityEngine.Vector3 p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.PushUnityEngineVector3(L, p1);
                
                
                PCall(L, 2, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// One object in; the Quaternion result is read through translator.Get with an out
        /// parameter, like the Vector3 read above.
        /// </summary>
        public UnityEngine.Quaternion __Gen_Delegate_Imp81(object p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                UnityEngine.Quaternion __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// An object and a Quaternion through PushUnityEngineQuaternion, no result.
        /// </summary>
        public void __Gen_Delegate_Imp82(object p0, UnityEngine.Quaternion p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.PushUnityEngineQuaternion(L, p1);
                
                
                PCall(L, 2, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// One object in; the result is cast to Animation.
        /// </summary>
        public UnityEngine.Animation __Gen_Delegate_Imp83(object p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                UnityEngine.Animation __gen_ret = (UnityEngine.Animation)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Animation));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// One object in; the result is cast to Animator.
        /// </summary>
        public UnityEngine.Animator __Gen_Delegate_Imp84(object p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                UnityEngine.Animator __gen_ret = (UnityEngine.Animator)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Animator));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// One object in; the result is cast to SkinnedMeshRenderer.
        /// </summary>
        public UnityEngine.SkinnedMeshRenderer __Gen_Delegate_Imp85(object p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                UnityEngine.SkinnedMeshRenderer __gen_ret = (UnityEngine.SkinnedMeshRenderer)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.SkinnedMeshRenderer));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// An object and a float pushed as a Lua number, no result.
        /// </summary>
        public void __Gen_Delegate_Imp86(object p0, float p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
				LuaDLL.Lua.lua_pushnumber(L, p1);
                
                
                PCall(L, 2, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// One object in; the result is cast to RuntimeAnimatorController.
        /// </summary>
        public UnityEngine.RuntimeAnimatorController __Gen_Delegate_Imp87(object p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                UnityEngine.RuntimeAnimatorController __gen_ret = (UnityEngine.RuntimeAnimatorController)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.RuntimeAnimatorController));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// An object, a bool and a float, no result.
        /// </summary>
        public void __Gen_Delegate_Imp88(object p0, bool p1, float p2)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
				LuaDLL.Lua.lua_pushboolean(L, p1);
                
				LuaDLL.Lua.lua_pushnumber(L, p2);
                
                
                PCall(L, 3, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// One object in; the single number result is narrowed to float by the cast.
        /// </summary>
        public float __Gen_Delegate_Imp89(object p0)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                    
                float __gen_ret = (float)LuaDLL.Lua.lua_tonumber(L, errFunc + 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// Two objects in; the result is cast to AudioClip.
        /// </summary>
        public UnityEngine.AudioClip __Gen_Delegate_Imp90(object p0, object p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                
                PCall(L, 2, 1, errFunc);
                
                UnityEngine.AudioClip __gen_ret = (UnityEngine.AudioClip)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.AudioClip));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// Two objects and a float, no result.
        /// </summary>
        public void __Gen_Delegate_Imp91(object p0, object p1, float p2)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
				LuaDLL.Lua.lua_pushnumber(L, p2);
                
                
                PCall(L, 3, 0, errFunc);
                
                
                
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        /// <summary>
        /// Two objects, a Vector3 and an int make 4 arguments; the single result is cast to
        /// SoundInfo.
        /// </summary>
        public SoundInfo __Gen_Delegate_Imp92(object p0, object p1, UnityEngine.Vector3 p2, int p3)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                translator.PushUnityEngineVector3(L, p2);
                
				LuaDLL.Lua.xlua_pushinteger(L, p3);
                
                
                PCall(L, 4, 1, errFunc);
                
                SoundInfo __gen_ret = (SoundInfo)translator.GetObject(L, errFunc + 1, typeof(SoundInfo));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// Three objects in; the result is cast to GameObject.
        /// </summary>
        public UnityEngine.GameObject __Gen_Delegate_Imp93(object p0, object p1, object p2)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                translator.PushAny(L, p2);
                
                
                PCall(L, 3, 1, errFunc);
                
                UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            
        }
        
        /// <summary>
        /// Handles a ref GameObject: the incoming p1 is pushed as the second argument, and the Lua
        /// function's single result is written back into p1, replacing the caller's reference.
        /// </summary>
        public void __Gen_Delegate_Imp94(object p0, ref UnityEngine.GameObject p1)
        {
            
		    lock (luaEnv.luaEnvLock)
		    { 
                var L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                translator.Push(L, p1);
                
                
                
                
                // One result is requested even though the method returns void; that slot carries
                // the new value for the ref parameter.
                PCall(L, 2, 1, errFunc);
                
                // If the Lua function returns nothing, Lua pads with nil, and p1 is overwritten
                // with whatever GetObject makes of nil.
                p1 = (UnityEngine.GameObject)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            
        }
        
        
        /// <summary>
        /// Compares the requested type against a fixed list in order and returns a new delegate
        /// bound to this instance's matching body. Types with the same signature share one body,
        /// and any type not listed yields null, which callers have to handle.
        /// </summary>
        public override System.Delegate GetDelegateByType(System.Type type)
        {
            
            
            // Exact Type equality is used, so Action<int> and UnityAction<int> are separate
            // entries even though both end in __Gen_Delegate_Imp5.
            if (type == typeof(System.Action))
            {
                return new System.Action(__Gen_Delegate_Imp0);
            }
            
            if (type == typeof(UnityEngine.Events.UnityAction))
            {
                return new UnityEngine.Events.UnityAction(__Gen_Delegate_Imp0);
            }
            
            if (type == typeof(DG.Tweening.TweenCallback))
            {
                return new DG.Tweening.TweenCallback(__Gen_Delegate_Imp0);
            }
            
            if (type == typeof(UnityEngine.Events.UnityAction<string>))
            {
                return new UnityEngine.Events.UnityAction<string>(__Gen_Delegate_Imp1);
            }
            
            if (type == typeof(System.Action<string>))
            {
                return new System.Action<string>(__Gen_Delegate_Imp1);
            }
            
            if (type == typeof(System.Action<UnityEngine.GameObject>))
            {
                return new System.Action<UnityEngine.GameObject>(__Gen_Delegate_Imp2);
            }
            
            if (type == typeof(System.Func<object>))
            {
                return new System.Func<object>(__Gen_Delegate_Imp3);
            }
            
            if (type == typeof(UnityEngine.Events.UnityAction<float>))
            {
                return new UnityEngine.Events.UnityAction<float>(__Gen_Delegate_Imp4);
            }
            
            if (type == typeof(System.Action<float>))
            {
                return new System.Action<float>(__Gen_Delegate_Imp4);
            }
            
            if (type == typeof(UnityEngine.Events.UnityAction<int>))
            {
                return new UnityEngine.Events.UnityAction<int>(__Gen_Delegate_Imp5);
            }
            
            if (type == typeof(System.Action<int>))
            {
                return new System.Action<int>(__Gen_Delegate_Imp5);
            }
            
            if (type == typeof(System.Action<ResourceInfo>))
            {
                return new System.Action<ResourceInfo>(__Gen_Delegate_Imp6);
            }
            
            if (type == typeof(System.Action<bool>))
            {
                return new System.Action<bool>(__Gen_Delegate_Imp7);
            }
            
            if (type == typeof(UnityEngine.Events.UnityAction<bool>))
            {
                return new UnityEngine.Events.UnityAction<bool>(__Gen_Delegate_Imp7);
            }
            
            if (type == typeof(System.Action<bool, string>))
            {
                return new System.Action<bool, string>(__Gen_Delegate_Imp8);
            }
            
            if (type == typeof(System.Action<bool, string, string>))
            {
                return new System.Action<bool, string, string>(__Gen_Delegate_Imp9);
            }
            
            if (type == typeof(System.Action<StreamLoader>))
            {
                return new System.Action<StreamLoader>(__Gen_Delegate_Imp10);
            }
            
            if (type == typeof(System.Action<StreamLoader, string>))
            {
                return new System.Action<StreamLoader, string>(__Gen_Delegate_Imp11);
            }
            
            if (type == typeof(System.Action<ClientResponse>))
            {
                return new System.Action<ClientResponse>(__Gen_Delegate_Imp12);
            }
            
            if (type == typeof(System.Action<object>))
            {
                return new System.Action<object>(__Gen_Delegate_Imp13);
            }
            
            if (type == typeof(cn.sharesdk.unity3d.ShareSDK.EventHandler))
            {
                return new cn.sharesdk.unity3d.ShareSDK.EventHandler(__Gen_Delegate_Imp14);
            }
            
            if (type == typeof(UnityEngine.Events.UnityAction<UnityEngine.Vector2>))
            {
                return new UnityEngine.Events.UnityAction<UnityEngine.Vector2>(__Gen_Delegate_Imp15);
            }
            
            if (type == typeof(UnityEngine.Events.UnityAction<UnityEngine.Vector2, bool>))
            {
                return new UnityEngine.Events.UnityAction<UnityEngine.Vector2, bool>(__Gen_Delegate_Imp16);
            }
            
            if (type == typeof(UnityEngine.Events.UnityAction<ulong>))
            {
                return new UnityEngine.Events.UnityAction<ulong>(__Gen_Delegate_Imp17);
            }
            
            if (type == typeof(System.Func<UnityEngine.UI.Extensions.LoopListView2, int, LoopListViewItem2>))
            {
                return new System.Func<UnityEngine.UI.Extensions.LoopListView2, int, LoopListViewItem2>(__Gen_Delegate_Imp18);
            }
            
            // FDelegate has an out parameter, which __Gen_Delegate_Imp19 fills from the second Lua
            // result.
            if (type == typeof(Tutorial.CSCallLua.FDelegate))
            {
                return new Tutorial.CSCallLua.FDelegate(__Gen_Delegate_Imp19);
            }
            
            if (type == typeof(Tutorial.CSCallLua.GetE))
            {
                return new Tutorial.CSCallLua.GetE(__Gen_Delegate_Imp20);
            }
            
            // Reached for every delegate type not matched above.
            return null;
        }
        
        /// <summary>
        /// Runs lua_pcall with the handler index and turns a nonzero status into a C# exception. It
        /// passes errFunc - 1, the same height the Imp bodies restore with settop on success.
        /// </summary>
        public void PCall(RealStatePtr L, int nArgs, int nResults, int errFunc)
        {
		    if (LuaDLL.Lua.lua_pcall(L, nArgs, nResults, errFunc) != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        }

        /// <summary>
        /// Opens a multi-step call. The lock taken by Monitor.Enter stays held until
        /// InvokeSessionEnd, InvokeSessionEndWithResult, or a failing Invoke, InParam, InParams or
        /// OutParam releases it, so every step must run on the thread that started the session;
        /// Monitor.Exit from another thread throws.
        /// </summary>
        public void InvokeSessionStart()
        {
            //session启动的时候已经做过wrap check，这里就不再检查了
		    System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
            RealStatePtr L = luaEnv.L;
            // Saves the outer session's base before overwriting it, so a nested session on this
            // instance restores the outer value when it ends.
            _stack.Push(_oldTop);
            // Example: at height 3, _oldTop becomes 3; the handler is then pushed to 4 and the
            // function to 5.
            _oldTop = LuaDLL.Lua.lua_gettop(L);
            LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
            // Arguments pushed afterwards by InParam or InParams sit above _oldTop + 2.
            LuaDLL.Lua.lua_getref(L, luaReference);                        
        }

        /// <summary>
        /// Runs the session's call with nRet results, the handler at _oldTop + 1 serving as the
        /// error function.
        /// </summary>
        public void Invoke(int nRet)
        {
            // Counts arguments from the stack rather than from the pushes: top minus _oldTop minus
            // the two slots for handler and function. Example: _oldTop 3 with two params pushed
            // gives top 7, so 7 - 3 - 2 = 2 arguments.
            int error = LuaDLL.Lua.lua_pcall(luaEnv.L, LuaDLL.Lua.lua_gettop(luaEnv.L) - _oldTop - 2, nRet, _oldTop + 1);
            // On failure the session is torn down here, restoring _oldTop from _stack and
            // releasing the lock before throwing. The caller must not also call InvokeSessionEnd
            // after Invoke throws, or it would pop and exit a second time.
            if (error != 0)
            {
                // Keeps the failing session's base, because _oldTop is overwritten on the next
                // line and the error call needs the inner value.
                int oldTop = _oldTop;
                _oldTop = _stack.Pop();
                System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
                luaEnv.ThrowExceptionFromError(oldTop);
            }
        }

        /// <summary>
        /// Cuts the stack back to _oldTop, which drops the handler, the function or its results and
        /// any pushed arguments, then restores the outer base and releases one lock count. Settop
        /// must come first, since it needs the current _oldTop before the pop replaces it.
        /// </summary>
        public void InvokeSessionEnd()
        {
            LuaDLL.Lua.lua_settop(luaEnv.L, _oldTop);
            _oldTop = _stack.Pop();
            System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
        }

        /// <summary>
        /// Reads the first result at _oldTop + 2 as TResult; the finally ends the session whether
        /// the read succeeds or throws.
        /// </summary>
        public TResult InvokeSessionEndWithResult<TResult>()
        {
            // A height below _oldTop + 2 means no result slot exists; for example, _oldTop 3 needs
            // a height of at least 5. The session is closed before the throw so the lock is not
            // left held.
            if (LuaDLL.Lua.lua_gettop(luaEnv.L) < _oldTop + 2)
            {
                InvokeSessionEnd();
                throw new InvalidOperationException("no result!");
            }

            try
            {
                TResult ret;
                luaEnv.translator.Get(luaEnv.L, _oldTop + 2, out ret);
                return ret;
            }
            finally
            {
                InvokeSessionEnd();
            }
        }

        /// <summary>
        /// Pushes one argument between InvokeSessionStart and Invoke; if the push throws, the
        /// session is ended first, so the lock and the _stack entry are released before the
        /// exception reaches the caller.
        /// </summary>
        public void InParam<T>(T p)
        {
            try
            {
                luaEnv.translator.PushByType(luaEnv.L, p);
            }
            catch(Exception e)
            {
                InvokeSessionEnd();
                throw e;
            }
        }

        /// <summary>
        /// Pushes each element in array order as its own argument, which Invoke later counts from
        /// the stack height. A null ps throws inside the try, so it also closes the session.
        /// </summary>
        public void InParams<T>(T[] ps)
        {
            try
            {
                for (int i = 0; i < ps.Length; ++i)
                {
                    luaEnv.translator.PushByType(luaEnv.L, ps[i]);
                }
            }
            catch (Exception e)
            {
                InvokeSessionEnd();
                throw e;
            }
        }

        /// <summary>
        /// Reads the result pos places after the first: pos 0 is _oldTop + 2 and pos 1 is _oldTop +
        /// 3. It leaves the session open on success, so several positions can be read before
        /// InvokeSessionEnd.
        /// </summary>
        public void OutParam<TResult>(int pos, out TResult ret)
        {
            // The slot must exist: with _oldTop 3 and pos 1, the height must be at least 6,
            // otherwise the session is ended and an exception thrown.
            if (LuaDLL.Lua.lua_gettop(luaEnv.L) < _oldTop + 2 + pos)
            {
                InvokeSessionEnd();
                throw new InvalidOperationException("no result in " + pos);
            }
            try
            {
                luaEnv.translator.Get(luaEnv.L, _oldTop + 2 + pos, out ret);
            }
            catch (Exception e)
            {
                InvokeSessionEnd();
                throw e;
            }
        }

        /// <summary>
        /// Whole call in one locked step: records the height, has load_error_func push the handler
        /// and return its index, pushes the function and calls with 0 arguments and 0 results. It
        /// uses luaEnv.L like the session methods, while the Imp bodies use luaEnv.rawL.
        /// </summary>
        public void Action()
        {
			lock(luaEnv.luaEnvLock)
			{
                RealStatePtr L = luaEnv.L;
                int oldTop = LuaDLL.Lua.lua_gettop(L);
                int errFunc = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
                LuaDLL.Lua.lua_getref(L, luaReference);                
                // On failure, ThrowExceptionFromError receives oldTop, the height before the
                // handler was pushed, and the lock statement releases the lock as the exception
                // leaves.
                int error = LuaDLL.Lua.lua_pcall(L, 0, 0, errFunc);
                if (error != 0)
                    luaEnv.ThrowExceptionFromError(oldTop);
                // Drops the handler left after a zero-result call, returning to the recorded
                // height.
                LuaDLL.Lua.lua_settop(L, oldTop);
            }
        }
        /// <summary>
        /// PushByType chooses the push from the static type T1, so this one generic body covers any
        /// single-argument call with no result.
        /// </summary>
        public void Action<T1>(T1 p1)
        {
			lock(luaEnv.luaEnvLock)
			{
                RealStatePtr L = luaEnv.L;
                ObjectTranslator translator = luaEnv.translator;
                int oldTop = LuaDLL.Lua.lua_gettop(L);
                int errFunc = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
                LuaDLL.Lua.lua_getref(L, luaReference);                
                translator.PushByType(L, p1);
                // The argument count 1 matches the single PushByType above; the error function
                // index comes from load_error_func, not from a computed offset.
                int error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
                if (error != 0)
                    luaEnv.ThrowExceptionFromError(oldTop);
                LuaDLL.Lua.lua_settop(L, oldTop);
            }
        }
        /// <summary>
        /// Two arguments pushed in parameter order, then the same call, error and reset sequence as
        /// the single-argument version.
        /// </summary>
        public void Action<T1, T2>(T1 p1, T2 p2)
        {
			lock(luaEnv.luaEnvLock)
			{
                RealStatePtr L = luaEnv.L;
                ObjectTranslator translator = luaEnv.translator;
                int oldTop = LuaDLL.Lua.lua_gettop(L);
                int errFunc = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
                LuaDLL.Lua.lua_getref(L, luaReference);                
                translator.PushByType(L, p1);
                translator.PushByType(L, p2);
                int error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
                if (error != 0)
                    luaEnv.ThrowExceptionFromError(oldTop);
                LuaDLL.Lua.lua_settop(L, oldTop);
            }
        }
        /// <summary>
        /// Three arguments in order; the literal 3 passed to lua_pcall must match the three pushes.
        /// </summary>
        public void Action<T1, T2, T3>(T1 p1, T2 p2, T3 p3)
        {
			lock(luaEnv.luaEnvLock)
			{
                RealStatePtr L = luaEnv.L;
                ObjectTranslator translator = luaEnv.translator;
                int oldTop = LuaDLL.Lua.lua_gettop(L);
                int errFunc = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
                LuaDLL.Lua.lua_getref(L, luaReference);                
                translator.PushByType(L, p1);
                translator.PushByType(L, p2);
                translator.PushByType(L, p3);
                int error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if (error != 0)
                    luaEnv.ThrowExceptionFromError(oldTop);
                LuaDLL.Lua.lua_settop(L, oldTop);
            }
        }
        /// <summary>
        /// Four arguments, the most the generic Action overloads take here; more would need a
        /// fixed-signature body or a session with InParams.
        /// </summary>
        public void Action<T1, T2, T3, T4>(T1 p1, T2 p2, T3 p3, T4 p4)
        {
			lock(luaEnv.luaEnvLock)
			{
                RealStatePtr L = luaEnv.L;
                ObjectTranslator translator = luaEnv.translator;
                int oldTop = LuaDLL.Lua.lua_gettop(L);
                int errFunc = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
                LuaDLL.Lua.lua_getref(L, luaReference);                
                translator.PushByType(L, p1);
                translator.PushByType(L, p2);
                translator.PushByType(L, p3);
                translator.PushByType(L, p4);
                int error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                if (error != 0)
                    luaEnv.ThrowExceptionFromError(oldTop);
                LuaDLL.Lua.lua_settop(L, oldTop);
            }
        }
        /// <summary>
        /// Asks for exactly one result and reads it from index -1, the top, which after the call is
        /// that result, because the handler sits below it.
        /// </summary>
        public TResult Func<TResult>()
        {
			lock(luaEnv.luaEnvLock)
			{
                RealStatePtr L = luaEnv.L;
                ObjectTranslator translator = luaEnv.translator;
                int oldTop = LuaDLL.Lua.lua_gettop(L);
                int errFunc = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
                LuaDLL.Lua.lua_getref(L, luaReference);                
                int error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
                if(error != 0)
                    luaEnv.ThrowExceptionFromError(oldTop);
                TResult __gen_ret;
				// The finally restores the height even when Get throws on a value that cannot
				// convert to TResult; the catch only rethrows.
				try {
					translator.Get(L, -1, out __gen_ret);
				} catch(Exception e) {
					throw e;
				} finally {
					LuaDLL.Lua.lua_settop(L, oldTop);
				}
				return __gen_ret;
            }
        }
        /// <summary>
        /// One argument through PushByType and one result read from the top, under the same rules
        /// as the zero-argument Func.
        /// </summary>
        public TResult Func<T1, TResult>(T1 p1)
        {
			lock(luaEnv.luaEnvLock)
			{
                RealStatePtr L = luaEnv.L;
                ObjectTranslator translator = luaEnv.translator;
                int oldTop = LuaDLL.Lua.lua_gettop(L);
                int errFunc = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
                LuaDLL.Lua.lua_getref(L, luaReference);                
                translator.PushByType(L, p1);
                int error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(error != 0)
                    luaEnv.ThrowExceptionFromError(oldTop);
                TResult __gen_ret;
				try {
					translator.Get(L, -1, out __gen_ret);
				} catch(Exception e) {
					throw e;
				} finally {
					LuaDLL.Lua.lua_settop(L, oldTop);
				}
				return __gen_ret;
            }
        }
        /// <summary>
        /// Two arguments, one result; the stack is reset to oldTop whether or not the conversion
        /// succeeds.
        /// </summary>
        public TResult Func<T1, T2, TResult>(T1 p1, T2 p2)
        {
			lock(luaEnv.luaEnvLock)
			{
                RealStatePtr L = luaEnv.L;
                ObjectTranslator translator = luaEnv.translator;
                int oldTop = LuaDLL.Lua.lua_gettop(L);
                int errFunc = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
                LuaDLL.Lua.lua_getref(L, luaReference);                
                translator.PushByType(L, p1);
                translator.PushByType(L, p2);
                int error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if(error != 0)
                    luaEnv.ThrowExceptionFromError(oldTop);
                TResult __gen_ret;
				try {
					translator.Get(L, -1, out __gen_ret);
				} catch(Exception e) {
					throw e;
				} finally {
					LuaDLL.Lua.lua_settop(L, oldTop);
				}
				return __gen_ret;
            }
        }
        /// <summary>
        /// Three arguments, one result; the error path reports against oldTop like the other
        /// overloads.
        /// </summary>
        public TResult Func<T1, T2, T3, TResult>(T1 p1, T2 p2, T3 p3)
        {
			lock(luaEnv.luaEnvLock)
			{
                RealStatePtr L = luaEnv.L;
                ObjectTranslator translator = luaEnv.translator;
                int oldTop = LuaDLL.Lua.lua_gettop(L);
                int errFunc = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
                LuaDLL.Lua.lua_getref(L, luaReference);                
                translator.PushByType(L, p1);
                translator.PushByType(L, p2);
                translator.PushByType(L, p3);
                int error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
                if(error != 0)
                    luaEnv.ThrowExceptionFromError(oldTop);
                TResult __gen_ret;
				try {
					translator.Get(L, -1, out __gen_ret);
				} catch(Exception e) {
					throw e;
				} finally {
					LuaDLL.Lua.lua_settop(L, oldTop);
				}
				return __gen_ret;
            }
        }
        /// <summary>
        /// Four arguments and one result, the largest generic Func here; the result is read at -1
        /// before the finally restores the height.
        /// </summary>
        public TResult Func<T1, T2, T3, T4, TResult>(T1 p1, T2 p2, T3 p3, T4 p4)
        {
			lock(luaEnv.luaEnvLock)
			{
                RealStatePtr L = luaEnv.L;
                ObjectTranslator translator = luaEnv.translator;
                int oldTop = LuaDLL.Lua.lua_gettop(L);
                int errFunc = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
                LuaDLL.Lua.lua_getref(L, luaReference);                
                translator.PushByType(L, p1);
                translator.PushByType(L, p2);
                translator.PushByType(L, p3);
                translator.PushByType(L, p4);
                int error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
                if(error != 0)
                    luaEnv.ThrowExceptionFromError(oldTop);
                TResult __gen_ret;
				try {
					translator.Get(L, -1, out __gen_ret);
				} catch(Exception e) {
					throw e;
				} finally {
					LuaDLL.Lua.lua_settop(L, oldTop);
				}
				return __gen_ret;
            }
        }
    }
}
