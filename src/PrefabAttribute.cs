using System;

/// <summary>
/// Names the object that Singleton creates, and whether it persists across scene loads.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class PrefabAttribute : Attribute
{
    public PrefabAttribute(string name, bool persistent)
    {
        Name = name;
        Persistent = persistent;
    }

    public string Name { get; private set; }
    public bool Persistent { get; private set; }
}
