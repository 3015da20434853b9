/*
 * Drives the battle scripts by hand, as the engine would. The helpers build objects in the order a
 * scene gives them, and the tests send the engine's messages and then check active flags,
 * velocities, rotations and health bars. Bullets hang under PoolManager's object and cars under
 * EnemyGenerator's, which ResetAll deactivates. Both are static singletons, so objects from
 * earlier tests stay under them, and parallel runs are turned off for the assembly.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class BattleTests
{
    private static GameObject MakeBullet(DirectionBullet direction)
    {
        GameObject bullet = new GameObject("Bullet");
        // The bullet is created inactive and its Direction is set before activation, because
        // activating it is what applies the direction.
        bullet.SetActive(false);
        bullet.transform.SetParent(PoolManager.Instance.transform);
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<Bullet>().Direction = direction;
        bullet.SetActive(true);
        return bullet;
    }

    private static Car MakeCar(EnemyType type)
    {
        GameObject car = new GameObject("Car") { tag = "Enemy" };
        car.transform.SetParent(EnemyGenerator.Instance.transform);
        GameObject bar = new GameObject("HealthBar");
        bar.transform.SetParent(car.transform);
        bar.AddComponent<HealthBar>();
        // The bar starts at 0.2, so a later reading of 1 proves that Start refilled it.
        bar.transform.localScale = new Vector3(0.2f, 1, 1);
        Car enemy = car.AddComponent<Car>();
        enemy.Type = type;
        // Start is sent only once the bar is a child, because Enemy.Start finds the bar among the
        // children.
        car.SendMessage("Start", null);
        return enemy;
    }

    private static Collider2D Tagged(string tag)
    {
        return new GameObject(tag) { tag = tag }.AddComponent<Collider2D>();
    }

    /// <summary>
    /// Right30 mirrors Left30: x and the turn change sign, while y stays 15.
    /// </summary>
    [Theory]
    [InlineData(DirectionBullet.Up, 0f, 15f, 0f)]
    [InlineData(DirectionBullet.Left30, -7.5f, 15f, 30f)]
    [InlineData(DirectionBullet.Right30, 7.5f, 15f, -30f)]
    public void BulletFliesByItsDirection(DirectionBullet direction, float x, float y, float turn)
    {
        GameObject bullet = MakeBullet(direction);

        Vector2 velocity = bullet.GetComponent<Rigidbody2D>().velocity;
        Assert.Equal(x, velocity.x);
        Assert.Equal(y, velocity.y);
        Assert.Equal(turn, bullet.transform.rotation.eulerAngles.z);
    }

    [Fact]
    public void ReusedBulletTakesOnlyItsNewTurn()
    {
        GameObject bullet = MakeBullet(DirectionBullet.Left30);
        // Deactivating, changing the direction and reactivating must give -30. If the new turn
        // were added to the old one, the result would be 30 + (-30) = 0.
        bullet.SetActive(false);
        bullet.GetComponent<Bullet>().Direction = DirectionBullet.Right30;

        bullet.SetActive(true);

        Assert.Equal(-30f, bullet.transform.rotation.eulerAngles.z);
    }

    [Fact]
    public void BulletStopsOnAnEnemyAndPassesOtherTags()
    {
        GameObject bullet = MakeBullet(DirectionBullet.Up);

        // A Player hit leaves the bullet active. An Enemy hit deactivates it and stops it, so the
        // y velocity becomes 0.
        bullet.SendMessage("OnTriggerEnter2D", Tagged("Player"));
        Assert.True(bullet.activeSelf);
        bullet.SendMessage("OnTriggerEnter2D", Tagged("Enemy"));

        Assert.False(bullet.activeSelf);
        Assert.Equal(0f, bullet.GetComponent<Rigidbody2D>().velocity.y);
    }

    [Fact]
    public void CarStartsAndComesBackAtFullHealthOfItsType()
    {
        Car car = MakeCar(EnemyType.PoliceCar);
        HealthBar bar = car.GetComponentInChildren<HealthBar>();
        Assert.Equal(1f, bar.transform.localScale.x);
        // Reflection reads the protected current health on Enemy, which should be 500 for a police
        // car.
        Assert.Equal(500, typeof(Enemy).GetField("m_CurrentHealth", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(car));

        // The bar is lowered and the car is deactivated and reactivated. By now OnEnable knows the
        // bar, so it must refill it to 1.
        bar.transform.localScale = new Vector3(0.3f, 1, 1);
        EnemyGenerator.Instance.DestroyEnemy(car.gameObject);
        Assert.False(car.gameObject.activeSelf);
        car.gameObject.SetActive(true);

        Assert.Equal(1f, bar.transform.localScale.x);
    }

    /// <summary>
    /// Enemy, Rocket and RoadObstacle targets are deactivated, and a Player target stays active.
    /// </summary>
    [Theory]
    [InlineData("Enemy", false)]
    [InlineData("Rocket", false)]
    [InlineData("RoadObstacle", false)]
    [InlineData("Player", true)]
    public void DestroyerTakesEnemiesRocketsAndObstaclesOnly(string tag, bool staysActive)
    {
        GameObject destroyer = new GameObject("Destroyer");
        destroyer.AddComponent<Destroyer>();
        Collider2D other = Tagged(tag);

        destroyer.SendMessage("OnTriggerEnter2D", other);

        Assert.Equal(staysActive, other.gameObject.activeSelf);
    }

    [Fact]
    public void ExplosionEndsInactive()
    {
        Animator animator = new GameObject("Explosion").AddComponent<Animator>();

        new DestroyerAnimator().OnStateEnter(animator, new AnimatorStateInfo(), 0);

        Assert.False(animator.gameObject.activeSelf);
    }

    [Fact]
    public void ResetAllRestoresTimeAndDeactivatesPoolsAndEnemies()
    {
        GameObject bullet = MakeBullet(DirectionBullet.Up);
        Car car = MakeCar(EnemyType.MediumCar);
        // Pausing first sets the time scale to 0, so the 1 asserted below must come from ResetAll.
        BattleManager.Instance.IsPause = true;

        BattleManager.Instance.ResetAll();

        Assert.Equal(1f, Time.timeScale);
        Assert.False(bullet.activeSelf);
        Assert.False(car.gameObject.activeSelf);
    }
}
