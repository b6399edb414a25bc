/*
 * Finds a descendant by exact name with a depth-first search. Each child's whole subtree is
 * searched before the next sibling, so with duplicate names the first in that order wins, and the
 * parent itself is never matched.
 */
using UnityEngine;

/// <summary>
/// 显示对象工具：按名字查找子孙节点
/// </summary>
public class DisplayUtil
{
    public static GameObject GetChild(GameObject parent, string childName)
    {
        Transform found = FindChild(parent.transform, childName);
        return found != null ? found.gameObject : null;
    }

    public static T GetChildComponent<T>(GameObject parent, string childName) where T : Component
    {
        GameObject child = GetChild(parent, childName);
        // Null when no descendant has that name or when the match has no T component.
        return child != null ? child.GetComponent<T>() : null;
    }

    private static Transform FindChild(Transform parent, string childName)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.name == childName)
            {
                return child;
            }
            Transform found = FindChild(child, childName);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
