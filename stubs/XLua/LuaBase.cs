// Stand-in for xLua's LuaBase: a Lua value held from C# through a registry reference.
using System;

namespace XLua
{
    public abstract class LuaBase : IDisposable
    {
        protected bool disposed;
        protected internal readonly int luaReference;
        protected internal readonly LuaEnv luaEnv;

        protected LuaBase(int reference, LuaEnv luaenv)
        {
            luaReference = reference;
            luaEnv = luaenv;
        }

        ~LuaBase()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>Frees the reference; from the finalizer it is only queued for the next Tick.</summary>
        public virtual void Dispose(bool disposeManagedResources)
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            luaEnv.ReleaseRef(luaReference, disposeManagedResources);
        }

        /// <summary>Pushes the referenced value.</summary>
        internal void push(IntPtr L)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            LuaDLL.Lua.lua_getref(L, luaReference);
        }
    }
}
