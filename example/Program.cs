// Does the engine's part: creates the game's objects as a scene would, sends them the engine's
// messages and prints what the scripts did.
using System;
using UnityEngine;

// The line is printed before anything is changed, so it shows the values the game started with.
BattleManager battle = BattleManager.Instance;
Console.WriteLine($"Profile: coin {battle.GetCoin()}, main weapon level {battle.GetMainWeaponLevel()}, damage {battle.UpgradeMainWeapon.Damge}");
battle.SetCoin(battle.GetCoin() + 100, true);
// Steps the level through 1 to 10 and wraps: level 3 gives 3 % 10 + 1 = 4, level 10 gives 0 + 1 =
// 1. That keeps it inside the levels the upgrade table answers. The true argument saves the value
// as well.
battle.SetMainWeaponLevel(battle.GetMainWeaponLevel() % 10 + 1, true);
// The upgrade rows keep their old level until UpgradeUpdate runs, so without this call the damage
// printed next would still be the old level's.
battle.UpgradeUpdate();
Console.WriteLine($"Saved: coin {battle.GetCoin()}, main weapon level {battle.GetMainWeaponLevel()}, damage {battle.UpgradeMainWeapon.Damge}");

EnemyInfo police = Singleton<DataManager>.Instance.GetEnemyInfoValue("PoliceCar", 2);
Console.WriteLine($"Enemy table: {police.Name} level {police.Level}: health {police.Health}, damage {police.Damage}, point {police.Point}");
battle.IsPause = true;
Console.Write($"Pause: time scale {Time.timeScale}");
battle.IsPause = false;
Console.WriteLine($", unpaused {Time.timeScale}");

// Tagged Enemy so the bullet and the destroyer below treat it as an enemy, and parented under the
// generator so ResetAll can deactivate it.
GameObject car = new GameObject("Car") { tag = "Enemy" };
car.transform.SetParent(EnemyGenerator.Instance.transform);
Collider2D carCollider = car.AddComponent<Collider2D>();
GameObject bar = new GameObject("HealthBar");
bar.transform.SetParent(car.transform);
HealthBar healthBar = bar.AddComponent<HealthBar>();
// Starting the bar at 0 lets the print after Start show that Start filled it to full health, which
// is 1.
bar.transform.localScale = new Vector3(0, 1, 1);
car.AddComponent<Car>().Type = EnemyType.PoliceCar;
// Start is sent by hand, after the bar is already a child, because Enemy.Start looks the bar up
// among the children.
car.SendMessage("Start", null);
Console.WriteLine($"Car: health bar {healthBar.transform.localScale.x} after Start");

GameObject bulletObject = new GameObject("Bullet");
// Kept inactive while its body and Direction are added, so that SetActive(true) applies the
// direction: velocity (-7.5, 15) and a 30 degree turn for Left30.
bulletObject.SetActive(false);
bulletObject.transform.SetParent(PoolManager.Instance.transform);
Rigidbody2D body = bulletObject.AddComponent<Rigidbody2D>();
bulletObject.AddComponent<Bullet>().Direction = DirectionBullet.Left30;
bulletObject.SetActive(true);
Console.WriteLine($"Bullet: velocity ({body.velocity.x}, {body.velocity.y}), turned {bulletObject.transform.rotation.eulerAngles.z} degrees");
// The car's collider carries the Enemy tag, so the bullet deactivates itself.
bulletObject.SendMessage("OnTriggerEnter2D", carCollider);
Console.WriteLine($"Bullet hits the car: active {bulletObject.activeSelf}");

GameObject destroyer = new GameObject("Destroyer");
destroyer.AddComponent<Destroyer>();
GameObject rocket = new GameObject("Rocket") { tag = "Rocket" };
GameObject other = new GameObject("Player") { tag = "Player" };
foreach (GameObject target in new[] { car, rocket, other })
{
    // The Enemy and Rocket targets are deactivated; the Player one stays active.
    destroyer.SendMessage("OnTriggerEnter2D", target.AddComponent<Collider2D>());
    Console.WriteLine($"Destroyer: {target.name} ({target.tag}) active {target.activeSelf}");
}

GameObject explosion = new GameObject("Explosion");
// The state callback is called by hand with a default state and layer 0, and it deactivates the
// explosion's object.
new DestroyerAnimator().OnStateEnter(explosion.AddComponent<Animator>(), new AnimatorStateInfo(), 0);
Console.WriteLine($"Explosion after its last state: active {explosion.activeSelf}");

// Reactivating both and pausing lets the next print show ResetAll deactivating the pooled bullet
// and the generator's car and setting the time scale back to 1.
bulletObject.SetActive(true);
car.SetActive(true);
battle.IsPause = true;
battle.ResetAll();
Console.WriteLine($"ResetAll: bullet active {bulletObject.activeSelf}, car active {car.activeSelf}, time scale {Time.timeScale}");
