using UnityEngine;

/// <summary>
/// The enemies are children of its transform; a destroyed enemy is only deactivated, for reuse.
/// </summary>
public class EnemyGenerator : Singleton<EnemyGenerator>
{
    public void DestroyEnemy(GameObject enemy)
    {
        enemy.SetActive(false);
    }

    public void RestartAll()
    {
        foreach (Transform child in transform)
        {
            DestroyEnemy(child.gameObject);
        }
    }
}
