/*
 * Keeps one Lua environment behind a lazily created singleton and lets C# reach Lua functions by
 * dotted global path. The constructor compiles a small Lua finder once. CallFunction and
 * GetActionScript both go through GetFunction, which runs that finder and returns a new
 * LuaFunction reference that each caller disposes after use. SetLuaRoot puts a directory in front
 * of package.path, so later require calls search it first.
 */
using System;
using XLua;

/// <summary>
/// Lua 管理：唯一的 LuaEnv；C# 按全局路径（"A.B"）调用 Lua 函数。
/// </summary>
public class LuaManager : Singleton<LuaManager>
{
    public LuaEnv luaEnv = new LuaEnv();

    /// <summary>按路径查找全局函数，找不到或不是函数时为 nil</summary>
    private LuaFunction findFunction;

    public LuaManager()
    {
        // The chunk returns a closure, and index 0 of DoString's results is that closure. For
        // "UI.Login.open" it walks _G.UI, then .Login, then .open, and gives nil if any step is
        // not a table or the last value is not a function.
        findFunction = (LuaFunction)luaEnv.DoString(@"
return function(path)
    local v = _G
    for part in string.gmatch(path, '[^%.]+') do
        if type(v) ~= 'table' then return nil end
        v = v[part]
    end
    if type(v) == 'function' then return v end
    return nil
end", "LuaManager")[0];
    }

    /// <summary>
    /// Lua 文件目录：dir/?.lua 加到 package.path 最前面
    /// </summary>
    public void SetLuaRoot(string dir)
    {
        LuaTable package = luaEnv.Global.Get<LuaTable>("package");
        package.Set("path", System.IO.Path.Combine(dir, "?.lua") + ";" + package.Get<string>("path"));
        package.Dispose();
    }

    /// <summary>
    /// 调用全局路径上的 Lua 函数，返回其结果；路径不存在时什么也不做，返回 null
    /// </summary>
    public object[] CallFunction(string path, params object[] args)
    {
        LuaFunction func = GetFunction(path);
        if (func == null)
        {
            return null;
        }
        using (func)
        {
            return func.Call(args);
        }
    }

    /// <summary>
    /// 路径上的 Lua 函数作为 Action&lt;object&gt;（经 DelegateBridge），不存在时为 null
    /// </summary>
    public Action<object> GetActionScript(string path)
    {
        LuaFunction func = GetFunction(path);
        if (func == null)
        {
            return null;
        }
        using (func)
        {
            return func.Cast<Action<object>>();
        }
    }

    private LuaFunction GetFunction(string path)
    {
        object[] found = findFunction.Call(path);
        // When the finder returned nil, the "as" cast gives null, which both callers treat as "not
        // found".
        return found.Length > 0 ? found[0] as LuaFunction : null;
    }
}
