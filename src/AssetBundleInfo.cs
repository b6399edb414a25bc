/*
 * Holds the AssetBundle loaded for a registry entry. dispose runs the base cleanup first, then
 * unloads the bundle with false, so assets already taken from it stay alive, and clears the field.
 */
using UnityEngine;

/// <summary>
/// AssetBundle资源
/// </summary>
public class AssetBundleInfo : ResourceInfo
{
    public AssetBundle assetBundle;

    public AssetBundleInfo(string id, string name, int type, string path) : base(id, name, type, path)
    {
    }

    public override void dispose()
    {
        base.dispose();
        if (assetBundle != null)
        {
            assetBundle.Unload(false);
            assetBundle = null;
        }
    }
}
