/*
 * Groups resource infos so they load together, and reports once when every one has loaded. Infos
 * are added first. CreateEnd then empties the collected list and hands each info to LoaderManager.
 * Each success lands in mCollectAssets, and the handler fires when that count equals the number
 * added.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 资源包：一组资源一起加载，全部加载完成后通知
/// </summary>
public class ResourceBag
{
    public string name;
    /// <summary>
    /// 全部加载完成
    /// </summary>
    public Action<ResourceBag> mLoadedCompleteHandler;
    /// <summary>
    /// 已加载的资源
    /// </summary>
    public List<ResourceInfo> mCollectAssets = new List<ResourceInfo>();
    private List<ResourceInfo> infos = new List<ResourceInfo>();

    public ResourceBag(string name)
    {
        this.name = name;
    }

    /// <summary>
    /// 加入资源；priority保留，所有资源同时加载
    /// </summary>
    public void addResource(ResourceInfo info, int priority)
    {
        infos.Add(info);
    }

    /// <summary>
    /// 加入完毕，开始加载全部资源
    /// </summary>
    public void CreateEnd()
    {
        mCollectAssets.Clear();
        // An empty bag completes at once, because no load callback would ever fire for it.
        if (infos.Count == 0)
        {
            onComplete();
            return;
        }
        List<ResourceInfo> list = new List<ResourceInfo>(infos);
        for (int i = 0; i < list.Count; i++)
        {
            LoaderManager.instance().loadInfo(list[i], onInfoLoaded, onInfoError);
        }
    }

    private void onInfoLoaded(ResourceInfo info)
    {
        mCollectAssets.Add(info);
        // onInfoError only logs, so after a single failure the counts never match and the bag does
        // not complete.
        if (mCollectAssets.Count == infos.Count)
        {
            onComplete();
        }
    }

    private void onInfoError(ResourceInfo info)
    {
        LogUtil.error(name + " 资源加载失败: " + info.path);
    }

    private void onComplete()
    {
        if (mLoadedCompleteHandler != null)
        {
            mLoadedCompleteHandler(this);
        }
    }
}
