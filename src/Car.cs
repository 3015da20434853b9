/*
 * A car-type enemy whose Start and OnEnable only forward to Enemy. SetHealth maps each vehicle
 * EnemyType to a fixed maximum health, then refills current health and the health bar.
 */
using UnityEngine;

public class Car : Enemy
{
    protected override void Start()
    {
        base.Start();
    }
    protected override void OnEnable()
    {
        base.OnEnable();
    }
    protected override void SetHealth(EnemyType type)
        {
            switch (type)
            {
                case EnemyType.WeakCar:
                    m_Health = 100;
                    break;
                case EnemyType.MediumCar:
                    m_Health = 200;
                    break;
                case EnemyType.StrongCar:
                    m_Health = 300;
                    break;
                case EnemyType.FuelTruck:
                    m_Health = 50;
                    break;
                case EnemyType.ArmoredTruck:
                    m_Health = 300;
                    break;
                case EnemyType.AmbulanceCar:
                    m_Health = 400;
                    break;
                case EnemyType.PoliceCar:
                    m_Health = 500;
                    break;
            // Types not listed keep the previous m_Health, which is still copied into current
            // health.
            default:
                break;
            }
            m_CurrentHealth = m_Health;
            // 1f means a full bar, matching current health equal to the maximum.
            m_HealthBar.SetCurrentPercent(1f);
        }
}
