/*
 * Client-side model of one equipment item and its derived stats. SetData copies a server record,
 * resolves the reference row and rebuilds the wash and enchant attribute lists. GetAttrsList
 * merges base plus enhancement values, wash bonuses and enchant bonuses into the item's attribute
 * list, and GetPower, GetFixedAddition and the sort comparers build on it. Wash eligibility
 * combines the quality, team level and VIP requirements of a condition row. EquipAttr holds one
 * buff type and value pair.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class EquipInfo
{
    public long sId;
    public int cellIndex;
    public int enhanceLevel;
    /// <summary>
    /// 0 means the item is on no card. Otherwise this is the card id used by GetEquipedCardName,
    /// and EquipBagComparer sorts these items first.
    /// </summary>
    public long equipCardId;
    public RefEquipInfo refEquip;
    /// <summary>
    /// Added on top of the item's base sell price in GetEquipSell.
    /// </summary>
    public int enhanceCost;
    public int criticalTimes;
    public int rebirthTimes;
    public List<EquipAttr> washAttrList = new List<EquipAttr>();
    public List<EquipAttr> chantingList = new List<EquipAttr>();
    public EquipInfo()
    {

    }

    public void SetData(core.EquipInfo.data _data)
    {
        sId = _data.sId;
        cellIndex = _data.cellIndex;
        enhanceLevel = _data.enhanceLevel;
        equipCardId = _data.equipCardId;
        refEquip = RefEquipInfo.GetRefEquip(_data.refId);
        enhanceCost = _data.enhanceCost;
        criticalTimes = _data.criticalTimes;
        rebirthTimes = _data.rebirthTimes;
        washAttrList.Clear();
        for (int i = 0; i < _data.washAttrs.Count; i++)
        {
            EquipAttr eqAttr = new EquipAttr();
            eqAttr.SetValue(_data.washAttrs[i]);
            washAttrList.Add(eqAttr);
        }
        // chantingList is cleared and rebuilt only when enchanting is enabled. Otherwise it keeps
        // whatever it held before.
        if (PluginSingleton<VersionMgr>.Instance.enOpenChanting)
        {
            chantingList.Clear();
            for (int j = 0; j < _data.enchantedAttrs.Count; j++)
            {
                EquipAttr attr = new EquipAttr();
                attr.SetValue(_data.enchantedAttrs[j]);
                chantingList.Add(attr);
            }
        }
    }

    /// <summary>
    /// Requires UpValue and BaseValue to be at least as long as AttributeType. Each base value is
    /// enhanceLevel * UpValue[i] + BaseValue[i], plus any wash bonus of the same type. Example:
    /// level 3, UpValue 5, BaseValue 20 gives 35, and a +4 wash gives 39 with washed set.
    /// </summary>
    public List<EquipAttr> GetAttrsList()
    {
        List<EquipAttr> retAttrList = new List<EquipAttr>();
        // These are copies of the lists only, so removals leave the stored lists intact, but the
        // EquipAttr objects are shared. The washed flag set below therefore lands on the stored
        // wash entries.
        List<EquipAttr> washAttrs = new List<EquipAttr>(washAttrList);
        List<EquipAttr> chantAttrs = new List<EquipAttr>(chantingList);
        for (int i = 0; i < refEquip.AttributeType.Count; i++)
        {
            BuffType curBuffType = refEquip.AttributeType[i];
            int curValue = enhanceLevel * refEquip.UpValue[i] + refEquip.BaseValue[i];
            EquipAttr eqAttr = new EquipAttr();
            eqAttr.SetValue(curBuffType, curValue);
            retAttrList.Add(eqAttr);
            EquipAttr washAttr = GetWashAttr(curBuffType);
            if (washAttr != null)
            {
                eqAttr.SetValue(curBuffType, curValue + washAttr.addValue);
                eqAttr.washed = washAttr.addValue > 0;
                washAttrs.Remove(washAttr);
            }
        }

        // Wash bonuses on buff types the item does not have are appended, but only when positive.
        foreach (EquipAttr ea in washAttrs)
        {
            if (ea.addValue > 0)
            {
                ea.washed = true;
                retAttrList.Add(ea);
            }
        }


        if (PluginSingleton<VersionMgr>.Instance.enOpenChanting)
        {
            // Enchants are summed per buff type first, so two +5 entries of one type become a
            // single +10 entry.
            Dictionary<BuffType, EquipAttr> chantedDic = new Dictionary<BuffType, EquipAttr>();
            foreach (EquipAttr ea in chantAttrs)
            {
                if (chantedDic.ContainsKey(ea.buffType))
                {
                    chantedDic[ea.buffType].addValue += ea.addValue;
                }
                else
                {
                    EquipAttr attr = new EquipAttr();
                    attr.SetValue(ea.buffType, ea.addValue);
                    chantedDic.Add(attr.buffType, attr);
                }
            }
            // A matching entry is replaced by a new combined entry at the end of the list, whose
            // washed flag is false. The i-- re-examines the slot that now holds the next item. The
            // loop terminates because the type is removed from chantedDic, so the appended entry
            // never matches again.
            for (int i = 0; i < retAttrList.Count; i++)
            {
                if (chantedDic.ContainsKey(retAttrList[i].buffType))
                {
                    EquipAttr attr = new EquipAttr();
                    attr.SetValue(retAttrList[i].buffType, retAttrList[i].addValue + chantedDic[retAttrList[i].buffType].addValue);
                    chantedDic.Remove(retAttrList[i].buffType);
                    retAttrList.Remove(retAttrList[i]);
                    retAttrList.Add(attr);
                    i--;
                }
            }
            retAttrList.AddRange(chantedDic.Values);
        }

        return retAttrList;
    }

    /// <summary>
    /// Same base and wash merge as GetAttrsList, without the enchant step.
    /// </summary>
    public List<EquipAttr> GetAttrsListByRefresh()
    {
        List<EquipAttr> retAttrList = new List<EquipAttr>();
        List<EquipAttr> washAttrs = new List<EquipAttr>(washAttrList);
        List<EquipAttr> chantAttrs = new List<EquipAttr>(chantingList);
        for (int i = 0; i < refEquip.AttributeType.Count; i++)
        {
            BuffType curBuffType = refEquip.AttributeType[i];
            int curValue = enhanceLevel * refEquip.UpValue[i] + refEquip.BaseValue[i];
            EquipAttr eqAttr = new EquipAttr();
            eqAttr.SetValue(curBuffType, curValue);
            retAttrList.Add(eqAttr);
            EquipAttr washAttr = GetWashAttr(curBuffType);
            if (washAttr != null)
            {
                eqAttr.SetValue(curBuffType, curValue + washAttr.addValue);
                eqAttr.washed = washAttr.addValue > 0;
                washAttrs.Remove(washAttr);
            }
        }

        foreach (EquipAttr ea in washAttrs)
        {
            if (ea.addValue > 0)
            {
                ea.washed = true;
                retAttrList.Add(ea);
            }
        }
        return retAttrList;
    }

    /// <summary>
    /// Sorts worn items first (for bool, true compares above false, and the arguments are swapped),
    /// then by slot index ascending, then by power descending. GetPower rebuilds the attribute list
    /// on every comparison.
    /// </summary>
    public static int EquipBagComparer(EquipInfo _eq1, EquipInfo _eq2)
    {
        int result = (_eq2.equipCardId != 0).CompareTo(_eq1.equipCardId != 0);
        if (result == 0)
        {
            result = _eq1.refEquip.Index.CompareTo(_eq2.refEquip.Index);
            if (result == 0)
            {
                result = _eq2.GetPower().CompareTo(_eq1.GetPower());
            }
        }
        return result;
    }

    /// <summary>
    /// Orders by quality, then power, then equip id, all ascending.
    /// </summary>
    public static int Sort_Recyle_Sell(EquipInfo _eq1, EquipInfo _eq2)
    {
        int result = _eq1.refEquip.Quality.CompareTo(_eq2.refEquip.Quality);
        if (result == 0)
        {
            result = _eq1.GetPower().CompareTo(_eq2.GetPower());
            if (result == 0)
            {
                result = _eq1.refEquip.EquipId.CompareTo(_eq2.refEquip.EquipId);
            }
        }
        return result;
    }

    /// <summary>
    /// Orders by quality and then equip id, both ascending, without computing power.
    /// </summary>
    public static int Sort_Recyle_Melt(EquipInfo _eq1, EquipInfo _eq2)
    {
        int result = _eq1.refEquip.Quality.CompareTo(_eq2.refEquip.Quality);
        if (result == 0)
        {
            result = _eq1.refEquip.EquipId.CompareTo(_eq2.refEquip.EquipId);
        }
        return result;
    }


    public bool CheckWashQualityRequire(EquipWashType _washType)
    {
        RefEquipWashConditions ewc = RefEquipWashConditions.GetEquipWashConditions(_washType);
        return CheckWashQualityRequire(ewc);
    }

    /// <summary>
    /// A null condition row counts as not eligible.
    /// </summary>
    public bool CheckWashQualityRequire(RefEquipWashConditions _condition)
    {
        if (_condition != null)
        {
            return _condition.Qualities.Contains(refEquip.Quality);
        }
        return false;
    }

    public bool CheckWashOpenLevel(RefEquipWashConditions _condition, bool _warning = false)
    {
        if (_condition == null)
        {
            return false;
        }
        if (!Singleton<PlayerInforMgr>.Instance.ChcekConsumeLevel(_condition.TeamLevel, _warning)) return false;
        return true;
    }

    public bool CheckWashVipCondition(RefEquipWashConditions _condition, bool _warning = false)
    {
        if (_condition == null)
        {
            return false;
        }
        if (!Singleton<PlayerInforMgr>.Instance.CheckConsumeVipLimit(_condition.VipLevel, _warning))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Short-circuits, so when the quality check fails, the level and VIP checks, along with any
    /// warnings they would raise, never run.
    /// </summary>
    public bool CheckCanWash(RefEquipWashConditions _condition, bool _warning)
    {
        return CheckWashQualityRequire(_condition) &&
                CheckWashOpenLevel(_condition, _warning) &&
                CheckWashVipCondition(_condition, _warning);
    }

    public bool HasWashed()
    {
        for (int i = 0; i < washAttrList.Count; i++)
        {
            if (washAttrList[i].addValue > 0)
            {
                return true;
            }
        }
        return false;
    }

    public int GetEquipSell()
    {
        int result = 0;
        result += RefUniformItem.GetItemSell(PrizeType.Equip, refEquip.EquipId);
        result += enhanceCost;
        return result;
    }

    /// <summary>
    /// True when the item is enhanced, carries a positive wash value, or is on a card.
    /// </summary>
    public static bool PredicateConsume(EquipInfo equip)
    {
        return equip.enhanceLevel > 0 || equip.HasWashed() || equip.equipCardId > 0;
    }

    public RefEquipUp GetRefEquipUp()
    {

        // Looks up the next enhancement level's row. Key = slot index * 1000 + level + 1, so slot
        // 2 at level 4 gives 2005.
        int key = (int) (refEquip.Index) * 1000 + enhanceLevel + 1;
        return RefEquipUp.GetRefEquipUp(key);
    }

    public EquipAttr GetWashAttr(BuffType _buffType)
    {
        foreach (EquipAttr ea in washAttrList)
        {
            if (ea.buffType == _buffType)
            {
                return ea;
            }
        }
        return null;
    }

    public EquipAttr GetChantAttr(BuffType _buffType)
    {
        foreach (EquipAttr ea in chantingList)
        {
            if (ea.buffType == _buffType)
            {
                return ea;
            }
        }
        return null;
    }

    public int GetWashAttrAddValue(BuffType _buffType)
    {
        EquipAttr attr = GetWashAttr(_buffType);
        return attr == null ? 0 : attr.addValue;
    }

    public static int GetEquipUpgradeGoldCost(EquipInfo _eqInfo)
    {
        return GetEquipUpgradeGoldCost(_eqInfo.refEquip.Index, _eqInfo.enhanceLevel, _eqInfo.refEquip.Quality);
    }

    /// <summary>
    /// Gold for the next level is the row's CostGold times the quality factor, truncated. Example:
    /// 1000 * 1.5 gives 1500. Returns 0 when no row exists for that key.
    /// </summary>
    public static int GetEquipUpgradeGoldCost(EquipType _Index, int _enhanceLevel, CardQuality_Type _quality)
    {

        int key = (int)_Index * 1000 + _enhanceLevel + 1;
        RefEquipUp rEqUp = RefEquipUp.GetRefEquipUp(key);
        if (rEqUp == null)
        {
            return 0;
        }
        float factor = PluginSingleton<GeneralDefine>.Instance.GetEquipUpgradeFactor(_quality);
        return (int)(rEqUp.CostGold * factor);
    }

    public string GetEquipedCardName()
    {
        if (this.equipCardId == 0L)
        {
            return string.Empty;
        }
        // The card id is narrowed to int for the lookup.
        var cardInfo = Singleton<CardListMgr>.Instance.GetPlayerCardInfo((int)this.equipCardId);
        if (cardInfo == null)
        {
            return string.Empty;
        }
        var qualityColor = Singleton<GeneralDefine>.Instance.GetCardQualityColor(cardInfo.quality);
        return cardInfo.cardData.GetName().FormatColorString(qualityColor);
    }

    /// <summary>
    /// Power is the plain sum of every merged attribute value, each weighted by 1, and it
    /// recomputes GetAttrsList on each call.
    /// </summary>
    public int GetPower()
    {
        int result = 0;
        List<EquipAttr> attrs = GetAttrsList();
        for (int i = 0; i < attrs.Count; i++)
        {
            int coef = 1;
            result += coef * attrs[i].addValue;
        }
        return result;
    }

    public string GetPrintStr()
    {
        string str = GameMessage.GetLang("EquipmentInfo");
        str += "sId: " + sId + "\t\t\t";
        str += "Slot: " + refEquip.Index + "\t\t\t";
        str += "equipCardId: " + equipCardId + "\t\t\t";
        str += "Name: " + refEquip.GetName() + "\t\t\t";
        str += "cellIndex: " + cellIndex + "\t\t\t";
        str += "enhanceLevel: " + enhanceLevel + "\t\t\t";
        str += GameMessage.GetLang("FightPower") + GetPower();
        return str;
    }

    /// <summary>
    /// Returns the first merged entry of the given buff type, or 0 when the type is absent.
    /// </summary>
    public int GetFixedAddition(BuffType _type)
    {
        int retValue = 0;
        List<EquipAttr> attrs = GetAttrsList();
        int index = attrs.FindIndex(item => (item.buffType == _type));
        if (index == -1)
        {
            return retValue;
        }
        retValue = attrs[index].addValue;

        return retValue;
    }

    public int GetPercentAddition(BuffType _type)
    {
        int retValue = 0;
        return retValue;
    }
}

public class EquipAttr
{
    public BuffType buffType;
    public int addValue;
    public bool washed;
    /// <summary>
    /// Set from server data only while enchanting is enabled.
    /// </summary>
    public int enchantIndex;


    public EquipAttr()
    {
    }

    /// <summary>
    /// Leaves washed untouched. GetAttrsList sets it later.
    /// </summary>
    public void SetValue(core.EquipWashAttr.data _data)
    {
        buffType = (BuffType)_data.buffType;
        addValue = _data.addition;
        if (PluginSingleton<VersionMgr>.Instance.enOpenChanting)
        {
            enchantIndex = _data.index;
        }

    }

    public void SetValue(BuffType _buffType, int _addValue)
    {
        buffType = _buffType;
        addValue = _addValue;
    }

    public string PrintStr()
    {
        string str = string.Empty;
        str += "BuffType:  " + buffType.ToString() + "\n";
        str += "addValue:  " + addValue + "\n";
        str += "washed:  " + washed + "\n";
        return str;
    }
}
/// <summary>
/// Buff type and value pair read from the same server record type as wash attributes. SetValue
/// leaves the chanted flag as it is.
/// </summary>
public class Equipchanting
{
    public BuffType buffType;
    public int addValue;
    public bool chanted;

    public Equipchanting()
    {

    }
    public void SetValue(core.EquipWashAttr.data _data)
    {
        buffType = (BuffType)_data.buffType;
        addValue = _data.addition;
    }
}
