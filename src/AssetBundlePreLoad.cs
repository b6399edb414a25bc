/*
 * Turns an atlas asset bundle from the resource registry into a persistent GameObject named after
 * the atlas, whose SpriteData holds every sprite in the bundle. Preload starts the load through
 * LoaderManager, and GetGameObject later looks the object up by the same name. onComplete runs on
 * success, on load failure and when the name is not registered, so callers can chain on it
 * whatever the outcome.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 预加载：把图集的AssetBundle加载成带SpriteData的同名GameObject，按名字取用
/// </summary>
public class AssetBundlePreLoad
{
    private Dictionary<string, GameObject> dicObjects = new Dictionary<string, GameObject>();

    /// <summary>
    /// 预加载的GameObject，没有时为null
    /// </summary>
    public GameObject GetGameObject(string name)
    {
        GameObject go;
        // A stored object that Unity has since destroyed compares equal to null, so it is reported
        // as absent.
        if (dicObjects.TryGetValue(name, out go) && go != null)
        {
            return go;
        }
        return null;
    }

    /// <summary>
    /// 预加载注册表中的图集：完成或失败后调用onComplete
    /// </summary>
    public void Preload(string name, Action onComplete = null)
    {
        ResourceInfo info = ResourceManager.getInfoById(name);
        if (info == null)
        {
            LogUtil.error("预加载资源不存在: " + name);
            if (onComplete != null)
            {
                onComplete();
            }
            return;
        }
        LoaderManager.instance().loadInfo(info, loaded =>
        {
            // The object is created only after a successful load, so GetGameObject gives null
            // while loading and after a failure.
            GameObject go = new GameObject(name);
            GameObject.DontDestroyOnLoad(go);
            SpriteData sd = go.AddComponent<SpriteData>();
            // The cast relies on the registry entry for this name being an AssetBundleInfo.
            sd.sprites.AddRange(((AssetBundleInfo)loaded).assetBundle.LoadAllAssets<Sprite>());
            // Preloading the same name again overwrites the entry, and the earlier GameObject is
            // not destroyed here.
            dicObjects[name] = go;
            if (onComplete != null)
            {
                onComplete();
            }
        }, failed =>
        {
            if (onComplete != null)
            {
                onComplete();
            }
        });
    }
}
