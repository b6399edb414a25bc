/*
 * Singleton MonoBehaviour used as a coroutine host; SetLayerBestTop passes the layer's transform
 * to LuaController and returns its answer unchanged.
 */
using UnityEngine;

/// <summary>
/// 协程宿主，并提供界面层级的辅助方法
/// </summary>
public class CoroutineController : SingletonMono<CoroutineController>
{
    /// <summary>
    /// 当前层级最上层UI的位置
    /// </summary>
    public int SetLayerBestTop(GameObject layer)
    {
        return LuaController.instance().SetLayerBestTop(layer.transform);
    }
}
