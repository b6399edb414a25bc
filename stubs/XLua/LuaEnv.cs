// Stand-in for xLua's LuaEnv: one Lua 5.4 state (KeraLua) with the C# bridge loaded.
using System;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public class LuaEnv : IDisposable
    {
        public readonly object luaEnvLock = new object();
        public ObjectTranslator translator;
        public int errorFuncRef;

        KeraLua.Lua state;
        IntPtr mainL;
        readonly List<int> refsToRelease = new List<int>();
        LuaTable global;

        public LuaEnv()
        {
            state = new KeraLua.Lua(true);
            state.Encoding = System.Text.Encoding.UTF8;
            mainL = state.Handle;
            translator = new ObjectTranslator(this, mainL);
            ObjectTranslatorPool.Instance.Add(mainL, translator);
            errorFuncRef = translator.errorFuncRef;
        }

        /// <summary>The main state; IntPtr.Zero once disposed.</summary>
        public IntPtr L { get { return mainL; } }

        public IntPtr rawL { get { return mainL; } }

        /// <summary>The global table (_G).</summary>
        public LuaTable Global
        {
            get
            {
                if (global == null)
                {
                    lock (luaEnvLock)
                    {
                        LuaAPI.lua_rawgeti(mainL, LuaAPI.LUA_REGISTRYINDEX, LuaAPI.LUA_RIDX_GLOBALS);
                        global = new LuaTable(LuaAPI.luaL_ref(mainL), this);
                    }
                }
                return global;
            }
        }

        /// <summary>Runs a chunk (with env as its _ENV when given); its results. Errors throw LuaException.</summary>
        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            lock (luaEnvLock)
            {
                IntPtr L = mainL;
                int oldTop = LuaAPI.lua_gettop(L);
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                if (LuaAPI.luaL_loadbuffer(L, chunk, chunkName) != 0)
                {
                    ThrowExceptionFromError(oldTop);
                }
                if (env != null)
                {
                    env.push(L);
                    LuaAPI.lua_setupvalue(L, -2, 1);
                }
                if (LuaAPI.lua_pcall(L, 0, LuaAPI.LUA_MULTRET, errFunc) != 0)
                {
                    ThrowExceptionFromError(oldTop);
                }
                return translator.PopResults(L, errFunc, oldTop);
            }
        }

        /// <summary>Frees the references whose C# holders were collected.</summary>
        public void Tick()
        {
            lock (luaEnvLock)
            {
                if (mainL == IntPtr.Zero)
                {
                    return;
                }
                lock (refsToRelease)
                {
                    foreach (int r in refsToRelease)
                    {
                        LuaAPI.luaL_unref(mainL, r);
                    }
                    refsToRelease.Clear();
                }
                translator.Tick();
            }
        }

        /// <summary>The error on top of the stack as a LuaException; the stack goes back to oldTop.</summary>
        public void ThrowExceptionFromError(int oldTop)
        {
            object err = translator.GetObject(mainL, -1, typeof(object));
            LuaAPI.lua_settop(mainL, oldTop);
            Exception inner = err as Exception;
            // When the error object is a C# exception, this stub throws a LuaException that
            // carries the exception's text. xLua instead rethrows that exception itself. A nil
            // error also gets the wording shown here, not xLua's.
            throw new LuaException(inner != null ? inner.ToString() : err == null ? "error object is nil" : err.ToString());
        }

        internal void ReleaseRef(int reference, bool now)
        {
            if (!now)
            {
                lock (refsToRelease)
                {
                    refsToRelease.Add(reference);
                }
                return;
            }
            lock (luaEnvLock)
            {
                if (mainL != IntPtr.Zero)
                {
                    LuaAPI.luaL_unref(mainL, reference);
                }
            }
        }

        /// <summary>
        /// This stub closes the state even while delegates made from Lua functions are still alive.
        /// xLua's Dispose throws InvalidOperationException in that case.
        /// </summary>
        public void Dispose()
        {
            lock (luaEnvLock)
            {
                if (mainL == IntPtr.Zero)
                {
                    return;
                }
                IntPtr L = mainL;
                state.Close();
                mainL = IntPtr.Zero;
                ObjectTranslatorPool.Instance.Remove(L);
                translator.Dispose();
            }
        }
    }
}
