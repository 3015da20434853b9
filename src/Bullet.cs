/*
 * Moves a pooled bullet in one of three fixed directions and deactivates it when it hits an enemy.
 * OnEnable runs on each activation, so Direction must be set before the object is enabled. Level
 * is not read here.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    private Rigidbody2D m_Rigidbody2D;
    public LevelBullet Level;
    public DirectionBullet Direction;
    private void SetVelocityDirection()
    {
        switch (Direction)
        {
            case DirectionBullet.Up:
                m_Rigidbody2D.velocity = Vector2.up * 15;
                break;
            case DirectionBullet.Left30:
                // The vector (-0.5, 1) has length about 1.118, so this bullet travels at about
                // 16.8 units per second, against 15 for Up.
                m_Rigidbody2D.velocity = new Vector2(-0.5f, 1) * 15;
                break;
            case DirectionBullet.Right30:
                m_Rigidbody2D.velocity = new Vector2(0.5f, 1) * 15;
                break;
            default:
                break;
        }
    }

    private void Reset()
    {
        // Clearing velocity and rotation before deactivation gives a reused bullet a neutral
        // starting state.
        m_Rigidbody2D.velocity = Vector2.zero;
        transform.rotation = Quaternion.identity;
    }
    private void SetRotateDirection()
    {
        // Rotate is relative, so without this reset a reused bullet would add another 30 degrees
        // on each activation.
        transform.rotation = Quaternion.identity;
        switch (Direction)
        {
            case DirectionBullet.Up:
                transform.Rotate(0, 0, 0);

                break;
            case DirectionBullet.Left30:
                // A positive z angle turns counterclockwise, tilting the sprite left to match the
                // leftward velocity.
                transform.Rotate(0, 0, 30);
                break;
            case DirectionBullet.Right30:
                transform.Rotate(0, 0, -30);
                break;
            default:
                break;
        }
    }
    void OnEnable()
    {
        // The body is fetched here because the velocity is set right afterwards in the same call.
        m_Rigidbody2D = GetComponent<Rigidbody2D>();
        SetRotateDirection();
        SetVelocityDirection();
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // Only objects tagged "Enemy" stop the bullet, and it passes through every other trigger.
        if (other.tag == "Enemy")
        {
            Reset();
            gameObject.SetActive(false);
        }
    }
}

public enum DirectionBullet
{
    Up,
    Left30,
    Right30
}

public enum LevelBullet
{
    Level1,
    Level2,
    Level3
}
