/*
 * Loads upgrade and enemy tables from JSON text assets in Resources into dictionaries keyed by
 * name, each holding a list of per-level records, and serves lookups by name and level. Init must
 * run before the getters, which return null while a table is unloaded. UpgradeInfo and EnemyInfo
 * are plain records filled from the JSON fields of the same names.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpgradeInfo
{
    public string Name { get; set; }
    public string Description { get; set; }
    public int Level { get; set; }
    /// <summary>
    /// The JSON key read into this is also spelled "Damge".
    /// </summary>
    public int Damge { get; set; }
    public int UpgradeCoin { get; set; }
}
public class EnemyInfo
{
    public string Name { get; set; }
    public int Level { get; set; }
    public int Damage { get; set; }
    public int Health { get; set; }
    public int Point { get; set; }
}
[Prefab("DataManager", true)]
public class DataManager : Singleton<DataManager>
{
    private Dictionary<string, List<UpgradeInfo>> m_DicUpgradeInfo;
    private Dictionary<string, List<EnemyInfo>> m_DicEnemiesInfo;
    /// <summary>
    /// Levels are 1-based: level 3 returns list index 2. Levels outside 1 to 10 return null, but a
    /// level in range and beyond the list length throws. An unknown key returns null. The result is
    /// chosen by position in the list, not by the record's Level field.
    /// </summary>
    public UpgradeInfo GetUpgradeInfoValue(string key, int level)
    {
        if (level <= 0 || level > 10) return null;
        if (m_DicUpgradeInfo != null)
        {
            foreach (KeyValuePair<string, List<UpgradeInfo>> kvp in m_DicUpgradeInfo)
            {
                if (kvp.Key == key)
                {
                    if (kvp.Value != null)
                        return kvp.Value[level - 1];
                }
            }
        }
        return null;
    }
    public void Init()
    {
        // Each call rebuilds both dictionaries from the assets.
        LoadUpgradeInfo();
        LoadEnemiesInfo();
    }

    private void LoadUpgradeInfo()
    {
        // The asset must exist under a Resources folder, or textContent is null and reading its
        // text throws.
        TextAsset textContent = Resources.Load("UpgradeInfo") as TextAsset;
        JSONObject json = new JSONObject(textContent.text);
        // This expects a top-level "UpgradeInfo" array whose entries hold Name, Description and a
        // Data array. If the array is absent, the table stays as it was and lookups may return
        // null.
        JSONObject upObj = json.GetField("UpgradeInfo");
        if (upObj)
        {
            m_DicUpgradeInfo = new Dictionary<string, List<UpgradeInfo>>();
            for (int i = 0; i < upObj.Count; i++)
            {
                string key = upObj[i].GetField("Name").str;
                string description = upObj[i].GetField("Description").str;
                JSONObject upData = upObj.list[i].GetField("Data");
                List<UpgradeInfo> upInfo = new List<UpgradeInfo>();
                for (int j = 0; j < upData.Count; j++)
                {
                    UpgradeInfo uData = new UpgradeInfo();
                    uData.Name = key;
                    uData.Description = description;
                    // Level is stored, but lookups use position in Data, so entries must be
                    // ordered by level starting at 1.
                    uData.Level = (int)upData[j].GetField("Level").i;
                    uData.Damge = (int)upData[j].GetField("Damge").i;
                    uData.UpgradeCoin = (int)upData[j].GetField("UpgradeCoin").i;
                    upInfo.Add(uData);
                }
                // Add throws on a duplicate Name, so each name must appear only once in the asset.
                m_DicUpgradeInfo.Add(key, upInfo);
            }
        }
    }
    /// <summary>
    /// This follows the same range, position and null rules as GetUpgradeInfoValue, applied to the
    /// enemy table.
    /// </summary>
    public EnemyInfo GetEnemyInfoValue(string key, int level)
    {
        if (level <= 0 || level > 10) return null;
        if (m_DicEnemiesInfo != null)
        {
            foreach (KeyValuePair<string, List<EnemyInfo>> kvp in m_DicEnemiesInfo)
            {
                if (kvp.Key == key)
                {
                    if (kvp.Value != null)
                        return kvp.Value[level - 1];
                }
            }
        }
        return null;
    }
    private void LoadEnemiesInfo()
    {
        TextAsset textContent = Resources.Load("Enemies") as TextAsset;
        JSONObject json = new JSONObject(textContent.text);
        // The layout is the same under "Enemies" without Description, and each Data entry holds
        // Level, Damage, Health and Point.
        JSONObject enObj = json.GetField("Enemies");
        if (enObj)
        {

            m_DicEnemiesInfo = new Dictionary<string, List<EnemyInfo>>();
            for (int i = 0; i < enObj.Count; i++)
            {
                string key = enObj[i].GetField("Name").str;

                JSONObject enData = enObj.list[i].GetField("Data");
                List<EnemyInfo> enInfo = new List<EnemyInfo>();
                for (int j = 0; j < enData.Count; j++)
                {
                    EnemyInfo enemyInfo = new EnemyInfo();
                    enemyInfo.Name = key;
                    enemyInfo.Level = (int)enData[j].GetField("Level").i;
                    enemyInfo.Damage = (int)enData[j].GetField("Damage").i;
                    enemyInfo.Health = (int)enData[j].GetField("Health").i;
                    enemyInfo.Point = (int)enData[j].GetField("Point").i;
                    enInfo.Add(enemyInfo);
                }
                // A duplicate enemy name throws here as well.
                m_DicEnemiesInfo.Add(key, enInfo);
            }
        }
    }
}
