/*
 * Loads registry resources from GameContext.baseAssetURL plus the resource path, and shares one
 * StreamLoader among all callers asking for the same ResourceInfo while it is loading. The pending
 * dictionaries act as the set of loads in progress: an entry exists from the first request until
 * the load completes or fails, and every waiting callback is then called once. JSON entries get
 * their text and bundle entries their AssetBundle before isLoaded is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 加载管理：按资源信息加载 GameContext.baseAssetURL + path，同一资源只加载一次
/// </summary>
public class LoaderManager
{
    private static LoaderManager _instance;
    /// <summary>
    /// 正在加载的资源及等待它的回调
    /// </summary>
    private Dictionary<ResourceInfo, List<Action<ResourceInfo>>> completeHandlers = new Dictionary<ResourceInfo, List<Action<ResourceInfo>>>();
    /// <summary>
    /// Holds the same keys as completeHandlers; the two are added and removed together.
    /// </summary>
    private Dictionary<ResourceInfo, List<Action<ResourceInfo>>> errorHandlers = new Dictionary<ResourceInfo, List<Action<ResourceInfo>>>();

    public static LoaderManager instance()
    {
        if (_instance == null)
        {
            _instance = new LoaderManager();
        }
        return _instance;
    }

    /// <summary>
    /// 加载资源：已加载时立即回调；加载中时等待同一次加载
    /// </summary>
    public void loadInfo(ResourceInfo info, Action<ResourceInfo> onComplete, Action<ResourceInfo> onError = null)
    {
        // For an already-loaded resource the callback runs synchronously and onError is ignored.
        if (info.isLoaded)
        {
            onComplete(info);
            return;
        }
        if (!completeHandlers.ContainsKey(info))
        {
            info.isLoading = true;
            completeHandlers[info] = new List<Action<ResourceInfo>>();
            errorHandlers[info] = new List<Action<ResourceInfo>>();
            StreamLoader loader = new StreamLoader(GameContext.baseAssetURL + info.path);
            // Each callback carries its own info, so onLoaded and onFailed find the matching
            // handler lists.
            loader.load(l => onLoaded(info, l), (l, error) => onFailed(info, error));
        }
        completeHandlers[info].Add(onComplete);
        // onError may be null: onFailed skips null entries, while completion handlers are called
        // without a check.
        errorHandlers[info].Add(onError);
    }

    private void onLoaded(ResourceInfo info, StreamLoader loader)
    {
        if (info is JSONInfo)
        {
            ((JSONInfo)info).text = loader.text;
        }
        else if (info is AssetBundleInfo)
        {
            AssetBundle bundle = AssetBundle.LoadFromMemory(loader.bytes);
            if (bundle == null)
            {
                // A failed bundle parse takes the failure path, so isLoaded stays false and a
                // later loadInfo starts over.
                onFailed(info, "not an asset bundle");
                return;
            }
            ((AssetBundleInfo)info).assetBundle = bundle;
        }
        info.isLoading = false;
        info.isLoaded = true;
        List<Action<ResourceInfo>> handlers = completeHandlers[info];
        // The entries are removed before the callbacks run, so a callback that asks for the same
        // info sees isLoaded and is answered at once.
        completeHandlers.Remove(info);
        errorHandlers.Remove(info);
        for (int i = 0; i < handlers.Count; i++)
        {
            handlers[i](info);
        }
    }

    private void onFailed(ResourceInfo info, string error)
    {
        LogUtil.error("资源加载失败: " + info.path + " " + error);
        info.isLoading = false;
        // Failure leaves isLoaded false, so the next request starts a fresh load.
        List<Action<ResourceInfo>> handlers = errorHandlers[info];
        completeHandlers.Remove(info);
        errorHandlers.Remove(info);
        for (int i = 0; i < handlers.Count; i++)
        {
            if (handlers[i] != null)
            {
                handlers[i](info);
            }
        }
    }
}
