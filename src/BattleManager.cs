/*
 * Holds the running battle state (score, coin, high score, upgrade levels, volume settings and
 * pause) and copies it from Profile on first access. Values are written back to Profile only when
 * a setter is called with isSave true. The Instance getter creates the object lazily and runs
 * Init. Init loads the profile, resets per-run counters, initializes DataManager and then resolves
 * upgrade records through UpgradeUpdate. Setters change only the cached field, so UpgradeUpdate
 * must run again after a level change for the Upgrade properties to follow it.
 */
using UnityEngine;
public class BattleManager
{

    public static BattleManager Instance
    {
        get
        {
            // The first read constructs the manager and runs Init before returning it, so later
            // callers see values already loaded from the profile.
            if (m_Instance == null)
            {
                m_Instance = new BattleManager();
                m_Instance.Init();
            }
            return m_Instance;
        }
    }

    public float BackgroundSpeed { get; set; }
    private float m_Score;
    private int m_Coin;
    private int m_HighScore;
    private bool m_IsPause;
    private int m_MainWeaponLevel;
    private int m_SideWeaponLevel;
    private int m_ArmorLevel;
    private int m_TurretLevel;
    private float m_ValueSound;
    private float m_ValueMusic;
    private static BattleManager m_Instance;
    public void Init()
    {
        // The profile must be loaded before any of its fields are copied below.
        Profile.Instance.Load();

        // Score and kill counters start at zero on each Init, while coin and high score carry over
        // from the saved profile.
        m_Score = 0;
        m_Coin = Profile.Instance.Coin;
        m_HighScore = Profile.Instance.HighScore;
        KillEnemy = 0;
        KillScore = 0;
        m_MainWeaponLevel = Profile.Instance.MainWeaponLevel;
        m_ArmorLevel = Profile.Instance.ArmorLevel;
        m_SideWeaponLevel = Profile.Instance.SideWeaponLevel;
        m_TurretLevel = Profile.Instance.TurretWeaponLevel;
        m_ValueMusic = Profile.Instance.ValueMusic;
        m_ValueSound = Profile.Instance.ValueSound;
        // Going through the IsPause setter also forces Time.timeScale back to 1.
        IsPause = false;
        BackgroundSpeed = 0.8f;
        // DataManager must be initialized before UpgradeUpdate, because its lookup returns null
        // while its tables are unloaded.
        Singleton<DataManager>.Instance.Init();
        UpgradeUpdate();

    }
    public void UpgradeUpdate()
    {
        // A level of 0 or above 10 makes the lookup return null, leaving the matching property
        // null; no record is resolved for the turret level.
        UpgradeMainWeapon = Singleton<DataManager>.Instance.GetUpgradeInfoValue("MainWeapon", m_MainWeaponLevel);
        UpgradeSideWeapon = Singleton<DataManager>.Instance.GetUpgradeInfoValue("SideWeapon", m_SideWeaponLevel);
        UpgradeArmor = Singleton<DataManager>.Instance.GetUpgradeInfoValue("Armor", m_ArmorLevel);
    }
    public void ResetAll()
    {
        // Restoring the time scale first undoes an earlier pause before the pools and the enemy
        // generator are reset.
        Time.timeScale = 1f;
        Singleton<PoolManager>.Instance.ResetAll();
        EnemyGenerator.Instance.RestartAll();

    }
    public long KillScore { get; set; }
    public long KillEnemy { get; set; }
    public float GetScore()
    {
        return m_Score;
    }
    public void SetScore(float score, bool isSave = false)
    {
        // With isSave false only the in-memory value changes, and the profile keeps its old value.
        m_Score = score;
        if (isSave)
        {
            Profile.Instance.Save("Score", m_Score);
        }
    }
    public int GetCoin()
    {
        return m_Coin;
    }
    public void SetCoin(int coin, bool isSave = false)
    {
        m_Coin = coin;
        if (isSave)
        {
            Profile.Instance.Save("Coin", m_Coin);
        }
    }
    public int GetHighScore()
    {
        return m_HighScore;
    }
    public void SetHighScore(int score, bool isSave)
    {

        // The score is stored as given, with no comparison against the current high score.
        m_HighScore = score;
        if (isSave)
        {
            Profile.Instance.Save("HighScore", m_HighScore);
        }
    }
    public bool IsPause
    {
        get
        {
            return m_IsPause;
        }
        set
        {
            m_IsPause = value;
            // A scale of 0 freezes physics and time-scaled updates, and 1 restores normal speed.
            Time.timeScale = value ? 0 : 1;
        }
    }
    public int GetMainWeaponLevel()
    {
        return m_MainWeaponLevel;
    }
    public void SetMainWeaponLevel(int level, bool isSave)
    {
        // This does not refresh UpgradeMainWeapon, so call UpgradeUpdate afterwards.
        m_MainWeaponLevel = level;
        if (isSave)
        {
            Profile.Instance.Save("MainWeapon", m_MainWeaponLevel);
        }
    }
    public int GetSideWeaponLevel()
    {
        return m_SideWeaponLevel;
    }
    public void SetSideWeaponLevel(int level, bool isSave)
    {
        m_SideWeaponLevel = level;
        if (isSave)
        {
            Profile.Instance.Save("SideWeapon", m_SideWeaponLevel);
        }
    }
    public int GetArmorLevel()
    {
        return m_ArmorLevel;
    }
    public void SetArmorLevel(int level, bool isSave)
    {
        m_ArmorLevel = level;
        if (isSave)
        {
            // The profile key here is "ArmorWeapon", separate from the "Armor" key used for the
            // DataManager lookup.
            Profile.Instance.Save("ArmorWeapon", m_ArmorLevel);
        }
    }
    public int GetTurretLevel()
    {
        return m_TurretLevel;
    }
    public void SetTurretLevel(int level, bool isSave)
    {
        m_TurretLevel = level;
        if (isSave)
        {
            Profile.Instance.Save("TurretWeapon", m_TurretLevel);
        }
    }
    public float GetValueSound()
    {
        return m_ValueSound;
    }
    public void SetValueSound(float value, bool isSave)
    {
        m_ValueSound = value;
        if (isSave)
        {
            Profile.Instance.Save("SoundSetting", m_ValueSound);
        }
    }
    public float GetValueMusic()
    {
        return m_ValueMusic;
    }
    public void SetValueMusic(float value, bool isSave)
    {
        m_ValueMusic = value;
        if (isSave)
        {
            Profile.Instance.Save("MusicSetting", m_ValueMusic);
        }
    }
    /// <summary>
    /// Set by UpgradeUpdate, and null when the level is outside 1 to 10 or the upgrade table did
    /// not load.
    /// </summary>
    public UpgradeInfo UpgradeMainWeapon { get; set; }
    public UpgradeInfo UpgradeSideWeapon { get; set; }
    public UpgradeInfo UpgradeArmor { get; set; }
}
