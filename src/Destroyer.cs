/*
 * Clears enemies, rockets and road obstacles that touch this trigger. Enemies go through
 * EnemyGenerator.DestroyEnemy, and the others are simply deactivated.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy" || other.gameObject.tag == "Rocket" || other.gameObject.tag == "RoadObstacle")
        {
            if (other.gameObject.tag == "Enemy")
                EnemyGenerator.Instance.DestroyEnemy(other.gameObject);
            else
                other.gameObject.SetActive(false);
        }

    }
}
