/*
 * Holds crystal prices for purchases and refreshes, one row per Index, with each row carrying a
 * full set of prices. GetRefCrystalPrice falls back to a stored row when the Index is absent.
 * GetMaxIndex reports the largest Index.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefCrystalPrice : RefBase
{
    /// <summary>
    /// Keyed by Index, the column that GetFirstKeyName names.
    /// </summary>
    public static Dictionary<int, RefCrystalPrice> crystalPrice = new Dictionary<int, RefCrystalPrice>();
    public override string GetFirstKeyName()
    {
        return "Index";
    }

    /// <summary>
    /// Copies each price column into the field of the same name; every field is a plain int.
    /// </summary>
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
        FateAwardRefresh = GetInt("FateAwardRefresh");
        FateDrawAward = GetInt("FateDrawAward");
    }

    /// <summary>
    /// An Index missing from the map gives the last row in the dictionary's enumeration order
    /// instead of null. So asking for 15 when Index runs 1 to 10 still returns a row, but
    /// Dictionary does not promise that row has the highest Index. Only an empty table logs an
    /// error and returns null.
    /// </summary>
    public static RefCrystalPrice GetRefCrystalPrice( int _index)
    {
        RefCrystalPrice refCrystalPrice = null;
        crystalPrice.TryGetValue(_index, out refCrystalPrice);
        if (refCrystalPrice == null)
        {
            List<RefCrystalPrice> tempList = new List<RefCrystalPrice>(crystalPrice.Values);
            int count = tempList.Count;
            if (count == 0)
            {
                Debug.LogError("RefCrystalPrice error key:" + _index);
                return null;
            }
            else
            {
                refCrystalPrice = tempList[count - 1];
            }
        }

        return refCrystalPrice;
    }

    /// <summary>
    /// Starts from 0, so an empty table, or one with only negative Index values, gives 0. With
    /// Index 1 to 10 it gives 10.
    /// </summary>
    public static int GetMaxIndex()
    {
        List<RefCrystalPrice> tempList = new List<RefCrystalPrice>(crystalPrice.Values);
        int maxIndex = 0;
        foreach (RefCrystalPrice item in tempList)
        {
            maxIndex = maxIndex > item.Index ? maxIndex : item.Index;
        }
        return maxIndex;
    }

    /// <summary>
    /// The fields below are read straight from the row's columns, with no unit conversion in this
    /// class.
    /// </summary>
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
    public int FateAwardRefresh;
    public int FateDrawAward;
}
