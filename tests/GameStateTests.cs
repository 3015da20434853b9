/*
 * Checks BattleManager's profile state. A setter given true saves the value, one given false
 * changes it only in memory, and Init brings back the saved values along with their upgrade rows.
 * The tests share the BattleManager singleton and PlayerPrefs, so each test sets what it checks.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameStateTests
{
    [Fact]
    public void StartLoadsSavedLevelsAndTheirUpgradeRows()
    {
        BattleManager battle = BattleManager.Instance;
        battle.SetMainWeaponLevel(3, true);
        battle.SetArmorLevel(4, true);
        // The level is saved as 3 and then set to 1 without saving, so Init must give back 3 and
        // the level-3 row, whose damage is 20.
        battle.SetMainWeaponLevel(1, false);

        battle.Init();

        Assert.Equal(3, battle.GetMainWeaponLevel());
        Assert.Equal(20, battle.UpgradeMainWeapon.Damge);
        Assert.Equal(4, Profile.Instance.ArmorLevel);
        // The upgrade row is named Armor, although Profile reads the level from the ArmorWeapon
        // key.
        Assert.Equal("Armor", battle.UpgradeArmor.Name);
        Assert.Equal(4, battle.UpgradeArmor.Level);
    }

    [Fact]
    public void OnlySavedValuesComeBackOnNextStart()
    {
        BattleManager battle = BattleManager.Instance;
        battle.SetCoin(40, true);
        battle.SetValueSound(0.5f, true);
        battle.SetHighScore(500, true);
        battle.SetCoin(99, false);
        battle.SetHighScore(10, false);
        battle.SetValueSound(0.25f, false);
        Assert.Equal(99, battle.GetCoin());

        battle.Init();

        Assert.Equal(40, battle.GetCoin());
        Assert.Equal(0.5f, battle.GetValueSound());
        Assert.Equal(500, battle.GetHighScore());
    }

    [Fact]
    public void UpgradeUpdateRefreshesAfterALevelChange()
    {
        BattleManager battle = BattleManager.Instance;
        battle.SetSideWeaponLevel(2, false);
        battle.UpgradeUpdate();
        // The level changes without UpgradeUpdate, so the row stays at level 2 until the call
        // below.
        battle.SetSideWeaponLevel(5, false);
        Assert.Equal(2, battle.UpgradeSideWeapon.Level);

        battle.UpgradeUpdate();

        Assert.Equal(5, battle.UpgradeSideWeapon.Level);
        // The level-5 side weapon row costs 550 coins.
        Assert.Equal(550, battle.UpgradeSideWeapon.UpgradeCoin);
    }

    [Fact]
    public void PauseStopsAndRestoresTime()
    {
        BattleManager.Instance.IsPause = true;
        Assert.Equal(0f, Time.timeScale);
        BattleManager.Instance.IsPause = false;
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TablesAnswerLevelsOneToTenOfKnownNames()
    {
        BattleManager.Instance.Init();
        DataManager data = Singleton<DataManager>.Instance;

        Assert.Equal(10, data.GetUpgradeInfoValue("MainWeapon", 10).Level);
        EnemyInfo weak = data.GetEnemyInfoValue("WeakCar", 1);
        Assert.Equal(1, weak.Level);
        Assert.Equal(100, weak.Health);
        // Levels outside 1 to 10, such as 0 and 11, give null, and so do unknown names such as
        // Tank.
        Assert.Null(data.GetUpgradeInfoValue("Armor", 0));
        Assert.Null(data.GetEnemyInfoValue("WeakCar", 11));
        Assert.Null(data.GetEnemyInfoValue("Tank", 1));
        Assert.Null(data.GetUpgradeInfoValue("Tank", 1));
    }
}
