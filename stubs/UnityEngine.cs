// A plain stand-in of the Unity engine: only the members that the game's scripts and the example call.
// Unity itself is not rebuilt here; nothing is drawn and no physics runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine;

public class Object
{
    public string name { get; set; }

    /// <summary>
    /// There are no scenes to unload here, so every object lives on already.
    /// </summary>
    public static void DontDestroyOnLoad(Object target)
    {
    }
}

public class GameObject : Object
{
    private readonly List<Component> m_Components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        activeSelf = true;
        transform = AddComponent<Transform>();
    }

    public string tag { get; set; }
    public bool activeSelf { get; private set; }
    public Transform transform { get; private set; }

    public void SetActive(bool value)
    {
        bool wasActive = activeSelf;
        activeSelf = value;
        // Deactivating sends nothing in this stub, unlike Unity, which calls OnDisable; activating
        // sends OnEnable only to this object's own components, not to those of its children.
        if (value && !wasActive)
        {
            SendMessage("OnEnable", null);
        }
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T();
        component.gameObject = this;
        m_Components.Add(component);
        // Only OnEnable is sent here; Unity also calls Awake at once, and Start before the
        // component's first frame, and this stub calls neither.
        if (activeSelf)
        {
            Send(component, "OnEnable", null);
        }
        return component;
    }

    public T GetComponent<T>() where T : Component
    {
        foreach (Component component in m_Components)
        {
            if (component is T found)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Calls the method of that name, public or not, on each component that has one.
    /// </summary>
    public void SendMessage(string methodName, object value)
    {
        // A method name that no component has is silently ignored here, unlike Unity's default
        // SendMessage, which logs an error.
        foreach (Component component in m_Components)
        {
            Send(component, methodName, value);
        }
    }

    private static void Send(Component component, string methodName, object value)
    {
        MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (method != null)
        {
            method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform { get { return gameObject.transform; } }
    public string tag { get { return gameObject.tag; } }

    public T GetComponent<T>() where T : Component
    {
        return gameObject.GetComponent<T>();
    }

    public T GetComponentInChildren<T>() where T : Component
    {
        T found = GetComponent<T>();
        // Inactive objects are searched too in this stub, unlike Unity's GetComponentInChildren
        // without includeInactive, which skips them.
        foreach (Transform child in transform)
        {
            if (found != null)
            {
                break;
            }
            found = child.GetComponentInChildren<T>();
        }
        return found;
    }
}

public class MonoBehaviour : Component
{
}

public class Animator : Component
{
}

public class Collider2D : Component
{
}

public class Rigidbody2D : Component
{
    public Vector2 velocity { get; set; }
}

public struct AnimatorStateInfo
{
}

public abstract class StateMachineBehaviour
{
    public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }
}

public class Transform : Component, IEnumerable
{
    private readonly List<Transform> m_Children = new List<Transform>();

    public Quaternion rotation { get; set; } = Quaternion.identity;
    public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

    public void Rotate(float x, float y, float z)
    {
        Vector3 angles = rotation.eulerAngles;
        rotation = new Quaternion { eulerAngles = new Vector3(angles.x + x, angles.y + y, angles.z + z) };
    }

    /// <summary>
    /// Objects here are parented once, when they are made.
    /// </summary>
    public void SetParent(Transform parent)
    {
        parent.m_Children.Add(this);
    }

    public IEnumerator GetEnumerator()
    {
        return m_Children.GetEnumerator();
    }
}

public struct Vector2
{
    public float x;
    public float y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static Vector2 up { get { return new Vector2(0, 1); } }
    public static Vector2 zero { get { return new Vector2(0, 0); } }

    public static Vector2 operator *(Vector2 vector, float scale)
    {
        return new Vector2(vector.x * scale, vector.y * scale);
    }
}

public struct Vector3
{
    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }
}

/// <summary>
/// Keeps Euler angles only; nothing here needs the rotation's four components.
/// </summary>
public struct Quaternion
{
    public Vector3 eulerAngles { get; set; }

    public static Quaternion identity { get { return new Quaternion(); } }
}

public static class Time
{
    public static float timeScale = 1f;
}

public class TextAsset : Object
{
    public string text { get; set; }
}

public static class Resources
{
    /// <summary>
    /// The file of that name, with any extension, in the Resources folder beside the running program.
    /// </summary>
    public static Object Load(string path)
    {
        string[] files = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*");
        return files.Length == 0 ? null : new TextAsset { name = path, text = File.ReadAllText(files[0]) };
    }
}

/// <summary>
/// Kept in a small JSON file beside the running program, so that the next run reads them.
/// </summary>
public static class PlayerPrefs
{
    private static readonly string m_Path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
    private static readonly Dictionary<string, double> m_Values = File.Exists(m_Path) ? JsonSerializer.Deserialize<Dictionary<string, double>>(File.ReadAllText(m_Path)) : new Dictionary<string, double>();

    public static int GetInt(string key, int defaultValue)
    {
        return m_Values.TryGetValue(key, out double value) ? (int)value : defaultValue;
    }

    public static float GetFloat(string key, float defaultValue)
    {
        return m_Values.TryGetValue(key, out double value) ? (float)value : defaultValue;
    }

    public static void SetInt(string key, int value)
    {
        m_Values[key] = value;
    }

    public static void SetFloat(string key, float value)
    {
        m_Values[key] = value;
    }

    public static void Save()
    {
        File.WriteAllText(m_Path, JsonSerializer.Serialize(m_Values));
    }
}
