using System;
using UnityEngine;

/// <summary>
/// The one T, created on first access: a new GameObject named by the class's [Prefab] name (the
/// class's own name where it has none), with T added. There is no prefab asset to load.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T>, new()
{
    private static T m_Instance;

    public static T Instance
    {
        get
        {
            if (m_Instance == null)
            {
                PrefabAttribute prefab = (PrefabAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(PrefabAttribute));
                GameObject instanceObject = new GameObject(prefab != null ? prefab.Name : typeof(T).Name);
                m_Instance = instanceObject.AddComponent<T>();
                if (prefab != null && prefab.Persistent)
                {
                    DontDestroyOnLoad(instanceObject);
                }
            }
            return m_Instance;
        }
    }
}
