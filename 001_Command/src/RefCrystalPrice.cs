/*
 * Loads the crystal price table, one row per Index, with a cost column for each purchase or
 * refresh action. GetRefCrystalPrice returns the row for an index and falls back to a row when the
 * index is past the table. GetMaxIndex reports the highest index present.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class RefCrystalPrice : RefBase
{
    public int Index;
    public int BuyEnergy;
    public int BuyEnergyPrice;
    public int BuyEliteLevelChallengeCost;
    public int RefreshSecretStore;
    public int RefreshShopCrystalCost;
    public int RefreshGoldStorePrice;
    public int RefreshGuildStorePrice;
    public int BuyChallengeCrystalCost;
    public int RefreshMagicBoxStorePrice;
    public int RefreshArenaStorePrice;
    public int RefreshArenaFightCDPrice;
    public int RefreshArenaFightCountPrice;
    public int WorldBossInstantlyRevivePrice;
    public int WorldBossInstantlyMassRevivePrice;
    public int WorldBossInspiringPrice;
    public int BuyLevelSweep;
    public int BuySkillPoint;
    public int BuySkillPointPrice;
    public int BuyOwnLimitCard;
    public int BuyOwnLimitEquip;
    public int BuyTdActivityPrice;
    

    // 获得关键字
    public override string GetFirstKeyName()
    {
        return "Index";
    }

    // 载入行
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);        
        Index = GetInt("Index");
        BuyEnergy = GetInt("BuyEnergy");
        BuyEnergyPrice = GetInt("BuyEnergyPrice");
        BuyEliteLevelChallengeCost = GetInt("BuyEliteLevelChallengeCost");
        RefreshSecretStore = GetInt("RefreshSecretStore");
        RefreshShopCrystalCost = GetInt("RefreshShopCrystalCost");
        RefreshGoldStorePrice = GetInt("RefreshGoldStorePrice");
        RefreshGuildStorePrice = GetInt("RefreshGuildStorePrice");
        BuyChallengeCrystalCost = GetInt("BuyChallengeCrystalCost");
        RefreshMagicBoxStorePrice = GetInt("RefreshMagicBoxStorePrice");
        RefreshArenaStorePrice = GetInt("RefreshArenaStorePrice");
        RefreshArenaFightCDPrice = GetInt("RefreshArenaFightCDPrice");
        RefreshArenaFightCountPrice = GetInt("RefreshArenaFightCountPrice");
        WorldBossInstantlyRevivePrice = GetInt("WorldBossInstantlyRevivePrice");
        WorldBossInstantlyMassRevivePrice = GetInt("WorldBossInstantlyMassRevivePrice");
        WorldBossInspiringPrice = GetInt("WorldBossInspiringPrice");
        BuyLevelSweep = GetInt("BuyLevelSweep");
        BuySkillPoint = GetInt("BuySkillPoint");
        BuySkillPointPrice = GetInt("BuySkillPointPrice");
        BuyOwnLimitCard = GetInt("BuyOwnLimitCard");
        BuyOwnLimitEquip = GetInt("BuyOwnLimitEquip");
        BuyTdActivityPrice = GetInt("BuyTdActivityPrice");
    }

    // 根据ID去设置Key获取数据
    public static RefCrystalPrice GetRefCrystalPrice(int _index)
    {
        RefCrystalPrice tempValue = null;
        // The result of TryGetValue is not checked; a null tempValue is what triggers the fallback
        // below.
        Singleton<RefDataMgr>.Instance.crystalPrice.TryGetValue(_index, out tempValue);
        if (null == tempValue)
        {
            // An index with no row reuses the row that enumerates last in the dictionary. Example:
            // rows 1 to 5 added in order and a request for 8 give the row that comes last,
            // normally row 5. Only an empty table logs an error and returns null.
            List<RefCrystalPrice> valueList = new List<RefCrystalPrice>(Singleton<RefDataMgr>.Instance.crystalPrice.Values);
            int iMax = valueList.Count;
            if(iMax != 0)
            {
                tempValue = valueList[iMax - 1];
            }
            else
            {
                Debug.LogError("RefCrystalPrice error key:" + _index);
            }
        }
        return tempValue;
    }

    /// <summary>
    /// Returns the largest Index; an empty table, or a table whose indices are all zero or below,
    /// gives 0.
    /// </summary>
    public static int GetMaxIndex()
    {
        List<RefCrystalPrice> valueList = new List<RefCrystalPrice>(Singleton<RefDataMgr>.Instance.crystalPrice.Values);
        int numberIndex = 0;
        foreach (RefCrystalPrice refData in valueList)
        {
            numberIndex = numberIndex > refData.Index ? numberIndex : refData.Index;
        }
        return numberIndex;
    }
}
