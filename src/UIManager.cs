/*
 * Loads UI prefabs from Resources/UI, keeps one instance per name, and shows, hides or destroys
 * them through their BaseUI component. A root Canvas with one child per EnumLayer value is built
 * when first needed. New screens go under the Normal layer, and LayerChange moves them. dicOpenUIs
 * is the record of open screens, and lookups drop entries whose GameObject was destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI管理器：从Resources/UI加载界面，按名字管理打开、隐藏、关闭和层级
/// </summary>
public class UIManager
{
    private GameObject uiRoot;
    private readonly Dictionary<EnumLayer, Transform> layers = new Dictionary<EnumLayer, Transform>();
    private readonly Dictionary<string, GameObject> dicOpenUIs = new Dictionary<string, GameObject>();

    /// <summary>
    /// UI根节点：一个Canvas，每个层级一个子节点
    /// </summary>
    private Transform GetLayer(EnumLayer layer)
    {
        // The root is rebuilt if it was destroyed. The layer map is cleared first so that no
        // transform from the old root remains.
        if (uiRoot == null)
        {
            uiRoot = new GameObject("UIRoot");
            uiRoot.AddComponent<Canvas>();
            layers.Clear();
            foreach (EnumLayer item in System.Enum.GetValues(typeof(EnumLayer)))
            {
                GameObject layerGo = new GameObject(item.ToString());
                layerGo.transform.SetParent(uiRoot.transform, false);
                layers[item] = layerGo.transform;
            }
        }
        return layers[layer];
    }

    /// <summary>
    /// 打开UI：第一次从Resources/UI加载，再显示并设置参数，或隐藏
    /// </summary>
    public void OpenUI(string uiName, bool isShow, params object[] uiParams)
    {
        UIInfoData info = new UIInfoData(isShow, uiParams);
        GameObject go = GetUIGameObject(uiName);
        if (go == null)
        {
            GameObject prefab = Resources.Load("UI/" + uiName) as GameObject;
            if (prefab == null)
            {
                LogUtil.error("UI不存在：" + uiName);
                return;
            }
            // 先以未激活状态实例化并命名，Awake时界面已是自己的名字
            bool prefabActive = prefab.activeSelf;
            prefab.SetActive(false);
            go = GameObject.Instantiate(prefab, GetLayer(EnumLayer.Normal)) as GameObject;
            prefab.SetActive(prefabActive);
            go.name = uiName;
            dicOpenUIs[uiName] = go;
            // Activation comes after naming and registering, so Awake already finds the screen in
            // dicOpenUIs under its name.
            go.SetActive(true);
        }
        BaseUI baseUI = go.GetComponent<BaseUI>();
        if (info.IsShow)
        {
            // Parameters are applied after show, both on the first open and on every reopen of an
            // existing screen.
            baseUI.show();
            baseUI.SetUIWhenOpenning(info.UIParams);
        }
        else
        {
            baseUI.hide();
        }
    }

    public GameObject GetUIGameObject(string uiName)
    {
        GameObject go;
        if (dicOpenUIs.TryGetValue(uiName, out go) && go != null)
        {
            return go;
        }
        // A destroyed Unity object compares equal to null, so its stale entry is removed here.
        dicOpenUIs.Remove(uiName);
        return null;
    }

    public T GetUI<T>(string uiName) where T : BaseUI
    {
        GameObject go = GetUIGameObject(uiName);
        return go != null ? go.GetComponent<T>() : null;
    }

    /// <summary>
    /// 关闭UI并删除
    /// </summary>
    public void CloseUI(string uiName)
    {
        GameObject go = GetUIGameObject(uiName);
        // The entry is removed before Release runs, so GetUI called during Release no longer finds
        // it. Closing an unknown name does nothing.
        dicOpenUIs.Remove(uiName);
        if (go != null)
        {
            go.GetComponent<BaseUI>().Release();
        }
    }

    public void CloseUIAll()
    {
        CloseUIAllAndBao(null);
    }

    /// <summary>
    /// 关闭除keepName外的所有UI
    /// </summary>
    public void CloseUIAllAndBao(string keepName)
    {
        // The keys are copied because CloseUI removes entries during the loop. A null keepName, as
        // passed by CloseUIAll, closes every screen.
        foreach (string uiName in new List<string>(dicOpenUIs.Keys))
        {
            if (uiName != keepName)
            {
                CloseUI(uiName);
            }
        }
    }

    /// <summary>
    /// 切换UI所在层级
    /// </summary>
    public void LayerChange(GameObject go, EnumLayer layer)
    {
        go.transform.SetParent(GetLayer(layer), false);
    }
}
