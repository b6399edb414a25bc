/*
 * Gives each MonoBehaviour type one shared instance. The first read finds a GameObject named after
 * the type, creating it if absent, and reuses or adds the component there. Awake also stores the
 * component itself, so any instance that wakes replaces the earlier one.
 */
using UnityEngine;

/// <summary>
/// MonoBehaviour单例：找到或创建同名的GameObject
/// </summary>
public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                string name = typeof(T).Name;
                GameObject go = GameObject.Find(name);
                if (go == null)
                {
                    go = new GameObject(name);
                }
                T component = go.GetComponent<T>();
                _instance = component != null ? component : go.AddComponent<T>();
            }
            return _instance;
        }
    }

    protected virtual void Awake()
    {
        _instance = this as T;
    }
}
