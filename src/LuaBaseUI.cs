/*
 * Forwards each Unity lifecycle callback of a UI object to a Lua function named after the
 * GameObject plus the callback name; an object named "Shop" runs "Shop.Awake", "Shop.Start" and so
 * on. Start caches the Lua Update as a delegate so per-frame calls skip the by-name lookup, and
 * Update also ticks the Lua environment at most once per interval.
 */
using UnityEngine;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class LuaBaseUI : BaseUI 
{
    /// <summary>
    /// Static, so the interval is shared by every LuaBaseUI instance: with many panels open, the
    /// Lua environment still ticks about once per second in total rather than once per panel.
    /// </summary>
    internal static float lastGCTime = 0;
    internal const float GCInterval = 1;
    System.Action<object> updateAction =null;
    protected override void SetUI(object[] uiParams)
    {
        LuaManager.Instance.CallFunction(name + ".SetUI", uiParams);
    }
    private void Awake()
    {
        LuaManager.Instance.CallFunction(name + ".Awake", gameObject);
    }
 
	void Start () 
    {
        LuaManager.Instance.CallFunction(name + ".Start", gameObject);
        updateAction = LuaManager.Instance.GetActionScript(name + ".Update");
    }
    private void OnEnable()
    {
		LuaManager.Instance.CallFunction(name + ".OnEnable", gameObject);
    }
    private void OnDisable()
    {
        LuaManager.Instance.CallFunction(name + ".OnDisable", gameObject);
    }
	// Update is called once per frame
    void Update()
    {
        if (updateAction != null)
        {
            updateAction(gameObject);
        }
		// Example: with lastGCTime 3.0 and Time.time 4.2, the gap 1.2 exceeds 1, so Tick runs and
		// lastGCTime becomes 4.2; at 4.9 the gap is 0.7 and nothing happens.
		if (Time.time - lastGCTime > GCInterval)
		{
            LuaManager.Instance.luaEnv.Tick();
            lastGCTime = Time.time;
		}
    }
    private void OnDestroy()
    {
        LuaManager.Instance.CallFunction(name + ".OnDestroy", gameObject);
    }
    private void OnInvoke()
    {
        LuaManager.Instance.CallFunction(name+ ".OnInvoke", gameObject);
    }
    private void OnInvokeRepeating()
    {
        LuaManager.Instance.CallFunction(name + ".OnInvokeRepeating", gameObject);
    }
    private void OnCommonOne()
    {
        LuaManager.Instance.CallFunction(name + ".OnCommonOne", gameObject);
    }
    private void OnCommonTwo()
    {
        LuaManager.Instance.CallFunction(name + ".OnCommonTwo", gameObject);
    }
}
