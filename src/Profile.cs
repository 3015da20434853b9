/*
 * Holds the player's saved values, which Load reads from PlayerPrefs into read-only properties of
 * one lazily created instance. Save writes a single key and flushes PlayerPrefs at once. It leaves
 * the properties as they are, so a saved value shows up in them only after the next Load.
 */
using UnityEngine;

/// <summary>
/// The saved profile, kept in PlayerPrefs under the keys that BattleManager's setters save. A new
/// player has no coin, every level at 1 and full sound and music.
/// </summary>
public class Profile
{
    private static Profile m_Instance;

    public static Profile Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new Profile();
            }
            return m_Instance;
        }
    }

    public int Coin { get; private set; }
    public int HighScore { get; private set; }
    public int MainWeaponLevel { get; private set; }
    public int SideWeaponLevel { get; private set; }
    public int ArmorLevel { get; private set; }
    public int TurretWeaponLevel { get; private set; }
    public float ValueSound { get; private set; }
    public float ValueMusic { get; private set; }

    public void Load()
    {
        // Each read falls back to its default when the key was never saved: 0 for coin and high
        // score, 1 for every level and setting.
        Coin = PlayerPrefs.GetInt("Coin", 0);
        HighScore = PlayerPrefs.GetInt("HighScore", 0);
        MainWeaponLevel = PlayerPrefs.GetInt("MainWeapon", 1);
        SideWeaponLevel = PlayerPrefs.GetInt("SideWeapon", 1);
        // The armor level is read from the key ArmorWeapon, not Armor, so whatever saves it must
        // use that same key.
        ArmorLevel = PlayerPrefs.GetInt("ArmorWeapon", 1);
        TurretWeaponLevel = PlayerPrefs.GetInt("TurretWeapon", 1);
        ValueSound = PlayerPrefs.GetFloat("SoundSetting", 1f);
        ValueMusic = PlayerPrefs.GetFloat("MusicSetting", 1f);
    }

    public void Save(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    public void Save(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
        PlayerPrefs.Save();
    }
}
