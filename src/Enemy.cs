using UnityEngine;

public enum EnemyType
{
    WeakCar,
    MediumCar,
    StrongCar,
    FuelTruck,
    ArmoredTruck,
    AmbulanceCar,
    PoliceCar
}

public abstract class Enemy : MonoBehaviour
{
    public EnemyType Type;
    protected int m_Health;
    protected int m_CurrentHealth;
    protected HealthBar m_HealthBar;

    protected virtual void Start()
    {
        m_HealthBar = GetComponentInChildren<HealthBar>();
        SetHealth(Type);
    }

    /// <summary>
    /// The first OnEnable comes before Start, when the bar is not known yet; every later one is a
    /// reused enemy, which gets its full health again.
    /// </summary>
    protected virtual void OnEnable()
    {
        if (m_HealthBar != null)
        {
            SetHealth(Type);
        }
    }

    protected abstract void SetHealth(EnemyType type);
}
