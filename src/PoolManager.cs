using UnityEngine;

/// <summary>
/// The pooled objects, such as bullets, are children of its transform.
/// </summary>
public class PoolManager : Singleton<PoolManager>
{
    public void ResetAll()
    {
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(false);
        }
    }
}
