/*
 * Exposes HUmengManager to Lua by registering eleven instance methods and a constructor on the Lua
 * side, each backed by a static callback that Lua invokes. __Register runs once per Lua state and
 * binds each method name to a cached delegate. When Lua calls a method, its callback finds the
 * state's ObjectTranslator, takes the receiver from stack slot 1 and reads the remaining arguments
 * from the slots after it. It then forwards them to the C# object and returns no values. Any
 * exception thrown along that path is reported back to Lua as an error whose message carries the
 * exception text.
 */
namespace XLua.CSObjectWrap {
  using System;
  using XLua;
  using System.Collections.Generic;
  using LuaAPI = XLua.LuaDLL.Lua;
  using RealStatePtr = System.IntPtr;

  public class HUmengManagerWrap {
    
    /// <summary>
    /// Each callback is held in a static field, so one delegate instance lives for the life of the
    /// process and the pointer handed to the native Lua side stays valid; a new method needs its
    /// own field here as well as a RegisterFunc line.
    /// </summary>
    static LuaDLL.lua_CSFunction Lua_onProfileSignIn = new LuaDLL.lua_CSFunction(_m_onProfileSignIn);
    static LuaDLL.lua_CSFunction Lua_onProfileSignOff = new LuaDLL.lua_CSFunction(_m_onProfileSignOff);
    static LuaDLL.lua_CSFunction Lua_onPageStart = new LuaDLL.lua_CSFunction(_m_onPageStart);
    static LuaDLL.lua_CSFunction Lua_onPageEnd = new LuaDLL.lua_CSFunction(_m_onPageEnd);
    static LuaDLL.lua_CSFunction Lua_onEvent = new LuaDLL.lua_CSFunction(_m_onEvent);
    static LuaDLL.lua_CSFunction Lua_setFirstLaunchEvent = new LuaDLL.lua_CSFunction(_m_setFirstLaunchEvent);
    static LuaDLL.lua_CSFunction Lua_reportError = new LuaDLL.lua_CSFunction(_m_reportError);
    static LuaDLL.lua_CSFunction Lua_setLocation = new LuaDLL.lua_CSFunction(_m_setLocation);
    static LuaDLL.lua_CSFunction Lua_onKillProcess = new LuaDLL.lua_CSFunction(_m_onKillProcess);
    static LuaDLL.lua_CSFunction Lua_setLogEnabled = new LuaDLL.lua_CSFunction(_m_setLogEnabled);
    static LuaDLL.lua_CSFunction Lua_Call = new LuaDLL.lua_CSFunction(_m_Call);
    static LuaDLL.lua_CSFunction Lua_constructor = new LuaDLL.lua_CSFunction(__CreateInstance);
    
    /// <summary>
    /// Must be called with the Lua state the type is to be visible in, since the translator is
    /// looked up per state and both the object and class registrations are written into that state.
    /// </summary>
    public static void __Register(RealStatePtr L)
    {
      ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
      System.Type type = typeof(HUmengManager);
      // The object registration is opened here and closed by EndObjectRegister, and every
      // RegisterFunc call below must sit between the two so that it lands on the instance method
      // table.
      Utils.BeginObjectRegister(type, L, translator, 0, 11, 0, 0, -1);
      
      Utils.RegisterFunc(L, Utils.METHOD_IDX, "onProfileSignIn", Lua_onProfileSignIn);
      Utils.RegisterFunc(L, Utils.METHOD_IDX, "onProfileSignOff", Lua_onProfileSignOff);
      Utils.RegisterFunc(L, Utils.METHOD_IDX, "onPageStart", Lua_onPageStart);
      Utils.RegisterFunc(L, Utils.METHOD_IDX, "onPageEnd", Lua_onPageEnd);
      Utils.RegisterFunc(L, Utils.METHOD_IDX, "onEvent", Lua_onEvent);
      Utils.RegisterFunc(L, Utils.METHOD_IDX, "setFirstLaunchEvent", Lua_setFirstLaunchEvent);
      Utils.RegisterFunc(L, Utils.METHOD_IDX, "reportError", Lua_reportError);
      Utils.RegisterFunc(L, Utils.METHOD_IDX, "setLocation", Lua_setLocation);
      Utils.RegisterFunc(L, Utils.METHOD_IDX, "onKillProcess", Lua_onKillProcess);
      Utils.RegisterFunc(L, Utils.METHOD_IDX, "setLogEnabled", Lua_setLogEnabled);
      Utils.RegisterFunc(L, Utils.METHOD_IDX, "Call", Lua_Call);
      
      
      Utils.EndObjectRegister(type, L, translator, null, null,
          null, null, null);

      // The class side gets only the constructor callback and no static members, so Lua code can
      // create instances but reaches no static members of HUmengManager through this table.
      Utils.BeginClassRegister(type, L, Lua_constructor, 1, 0, 0);
      
      
      Utils.EndClassRegister(type, L, translator);
    }
    
    [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
    static int __CreateInstance(RealStatePtr L)
    {
      
      // Succeeds only when exactly one value is on the stack; any extra constructor argument makes
      // the count larger, skips the branch and ends in the invalid-arguments error at the bottom.
      try {
        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        if(LuaAPI.lua_gettop(L) == 1)
        {
          HUmengManager gen_ret = new HUmengManager();
          // The new object is pushed through the translator so Lua receives it as a userdata, and
          // returning 1 tells Lua that one result is on the stack.
          translator.Push(L, gen_ret);
            
          return 1;
        }
        
      } catch(System.Exception gen_e) {
        // Any failure while building or pushing the object turns into a Lua error instead of an
        // exception crossing into native code.
        return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
      }
      return LuaAPI.luaL_error(L, "invalid arguments to HUmengManager constructor!");
    }
    
    
    [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
    static int _m_onProfileSignIn(RealStatePtr L)
    {
		try {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 holds the receiver, so these methods must be called with colon syntax from
            // Lua; if the slot yields an object of another type, the cast throws and the catch
            // below reports it as a Lua error.
            HUmengManager gen_to_be_invoked = (HUmengManager)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    // Unlike the constructor, no argument count or type is checked, so a missing
                    // or unconvertible second or third argument still reaches onProfileSignIn
                    // rather than being rejected here.
                    string p0 = LuaAPI.lua_tostring(L, 2);
                    string p1 = LuaAPI.lua_tostring(L, 3);
                    
                    gen_to_be_invoked.onProfileSignIn( p0, p1 );
                    
                    
                    
                    // Returning 0 means the Lua caller gets no results, even though the call
                    // succeeded.
                    return 0;
                }
        } catch (System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
    }
    
    [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
    static int _m_onProfileSignOff(RealStatePtr L)
    {
		try {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Takes no arguments beyond the receiver, so anything extra Lua passes is ignored.
            HUmengManager gen_to_be_invoked = (HUmengManager)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    
                    gen_to_be_invoked.onProfileSignOff(  );
                    
                    
                    
                    return 0;
                }
        } catch (System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
    }
    
    [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
    static int _m_onPageStart(RealStatePtr L)
    {
		try {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            HUmengManager gen_to_be_invoked = (HUmengManager)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    // A page name is read as a string from slot 2; a Lua number there is converted
                    // to its text form by lua_tostring.
                    string p0 = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.onPageStart( p0 );
                    
                    
                    
                    return 0;
                }
        } catch (System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
    }
    
    [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
    static int _m_onPageEnd(RealStatePtr L)
    {
		try {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            HUmengManager gen_to_be_invoked = (HUmengManager)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    // Reads the same slot as onPageStart, so the two calls line up only if Lua
                    // passes the same name to both.
                    string p0 = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.onPageEnd( p0 );
                    
                    
                    
                    return 0;
                }
        } catch (System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
    }
    
    [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
    static int _m_onEvent(RealStatePtr L)
    {
		try {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            HUmengManager gen_to_be_invoked = (HUmengManager)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    // Both event arguments are read as strings, so a numeric value such as 5
                    // arrives as the text "5".
                    string p0 = LuaAPI.lua_tostring(L, 2);
                    string p1 = LuaAPI.lua_tostring(L, 3);
                    
                    gen_to_be_invoked.onEvent( p0, p1 );
                    
                    
                    
                    return 0;
                }
        } catch (System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
    }
    
    [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
    static int _m_setFirstLaunchEvent(RealStatePtr L)
    {
		try {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            HUmengManager gen_to_be_invoked = (HUmengManager)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    // The translator converts slot 2 to a List<string>; a value it cannot turn
                    // into that type makes the cast fail, and the catch reports it to Lua.
                    System.Collections.Generic.List<string> p0 = (System.Collections.Generic.List<string>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<string>));
                    
                    gen_to_be_invoked.setFirstLaunchEvent( p0 );
                    
                    
                    
                    return 0;
                }
        } catch (System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
    }
    
    [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
    static int _m_reportError(RealStatePtr L)
    {
		try {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            HUmengManager gen_to_be_invoked = (HUmengManager)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    // The error text is taken as a plain string from slot 2, with no check that it
                    // is present.
                    string p0 = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.reportError( p0 );
                    
                    
                    
                    return 0;
                }
        } catch (System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
    }
    
    [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
    static int _m_setLocation(RealStatePtr L)
    {
		try {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            HUmengManager gen_to_be_invoked = (HUmengManager)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    // lua_tonumber yields 0 for values that are not numbers or numeric strings, so
                    // setLocation("31.2", nil) passes 31.2 and 0.
                    double p0 = LuaAPI.lua_tonumber(L, 2);
                    double p1 = LuaAPI.lua_tonumber(L, 3);
                    
                    gen_to_be_invoked.setLocation( p0, p1 );
                    
                    
                    
                    return 0;
                }
        } catch (System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
    }
    
    [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
    static int _m_onKillProcess(RealStatePtr L)
    {
		try {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            HUmengManager gen_to_be_invoked = (HUmengManager)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    
                    // Takes only the receiver; no arguments are read, and no state in this wrapper
                    // changes around the call.
                    gen_to_be_invoked.onKillProcess(  );
                    
                    
                    
                    return 0;
                }
        } catch (System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
    }
    
    [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
    static int _m_setLogEnabled(RealStatePtr L)
    {
		try {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            HUmengManager gen_to_be_invoked = (HUmengManager)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    // Lua truthiness applies: only nil, false or a missing argument give false, so
                    // setLogEnabled(0) passes true.
                    bool p0 = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.setLogEnabled( p0 );
                    
                    
                    
                    return 0;
                }
        } catch (System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
    }
    
    [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
    static int _m_Call(RealStatePtr L)
    {
		try {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            HUmengManager gen_to_be_invoked = (HUmengManager)translator.FastGetCSObj(L, 1);
            
            
            
            {
                    // Forwards a single string from slot 2 to Call, and any result the C# method
                    // produces is not pushed back to Lua.
                    string p0 = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.Call( p0 );
                    
                    
                    
                    return 0;
                }
        } catch (System.Exception gen_e) {
            // As in every method here, the full exception text, including its stack trace, goes
            // into the Lua error message.
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
    }
    
  }
  
}
