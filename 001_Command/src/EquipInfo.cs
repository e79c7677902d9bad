/*
 * Client-side model of one piece of a player's equipment, filled from a server data record by
 * SetData and then queried by UI and sorting code. SetData resolves the static equipment
 * definition, and the stats are derived from it. GetAttrsList merges enhance-scaled base stats
 * with wash (card-wash) bonuses. GetPower, GetFixedAddition and the bag comparers all build on
 * GetAttrsList. EquipAttr is the shared record for both stored wash bonuses and computed
 * attributes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using core = com.nucleus.h1.logic.core.modules.player.model;
using com.nucleus.h1.logic.core.modules.template;
using com.nucleus.h1.logic.core.modules.player;
using com.nucleus.assets;
using com.nucleus.jalvedor.gbc.proto;

/// <summary>
/// 玩家的装备
/// </summary>
public class EquipInfo
{
    public long sId; //装备的唯一Id

    public int cellIndex;    // 装备的格子
    public int enhanceLevel; // 装备的强化等级
    public long equipCardId;	//装备的卡牌Id
    public RefEquipInfo refEquip;
    public int enhanceCost;  //累计强化耗材金币
    public int criticalTimes;// 装备刷新的次数

    public List<EquipAttr> washAttrList = new List<EquipAttr>();//洗卡
    public int rebirthTimes; //装备的飞升次数

    public EquipInfo()
    {
    }

    /// <summary>
    /// 设置装备信息
    /// </summary>
    public void SetData(core.EquipInfo.data _data)
    {
        this.sId = _data.sId;
        this.cellIndex = _data.cellIndex;
        this.enhanceLevel = _data.enhanceLevel;
        this.equipCardId = _data.equipCardId;

        // Resolves the static definition by id; the attribute, cost and sort methods below all
        // dereference refEquip.
        this.refEquip = RefEquipInfo.GetRefEquip(_data.refId);

        this.enhanceCost = _data.enhanceCost;
        this.criticalTimes = _data.criticalTimes;
        this.rebirthTimes = _data.rebirthTimes;

        // The list is cleared first so calling SetData again on an existing object replaces the
        // wash bonuses instead of appending duplicates.
        this.washAttrList.Clear();
        for (int i = 0; i < _data.washAttrs.Count; i++)
        {
            EquipAttr tempAttr = new EquipAttr();
            tempAttr.SetValue(_data.washAttrs[i]);
            this.washAttrList.Add(tempAttr);
        }
    }

    public static int EquipBagComparer(EquipInfo _eq1, EquipInfo _eq2)
    {
        // Equipped items sort first: if only _eq1 has a card, false.CompareTo(true) gives -1.
        // Items with the same equipped state then go by slot index ascending, then by power
        // descending.
        int compareResult = (_eq2.equipCardId != 0L).CompareTo(_eq1.equipCardId != 0L);
        if (compareResult == 0)
        {
            compareResult = _eq1.refEquip.Index.CompareTo(_eq2.refEquip.Index);
            if (compareResult == 0)
            {
                compareResult = _eq2.GetPower().CompareTo(_eq1.GetPower());
            }
        }
        return compareResult;
    }

    public static int Sort_Recyle_Sell(EquipInfo _eq1, EquipInfo _eq2)
    {
        // Orders for selling by quality ascending, then power ascending, then EquipId, so
        // lower-value items come first.
        int sortResult = _eq1.refEquip.Quality.CompareTo(_eq2.refEquip.Quality);
        if (sortResult == 0)
        {
            sortResult = _eq1.GetPower().CompareTo(_eq2.GetPower());
            if (sortResult == 0)
            {
                sortResult = _eq1.refEquip.EquipId.CompareTo(_eq2.refEquip.EquipId);
            }
        }

        return sortResult;
    }

    public static int Sort_Recyle_Melt(EquipInfo _eq1, EquipInfo _eq2)
    {
        // Same quality-then-EquipId order as the sell sort, but without the power step.
        int sortResult = _eq1.refEquip.Quality.CompareTo(_eq2.refEquip.Quality);
        if (sortResult == 0)
        {
            sortResult = _eq1.refEquip.EquipId.CompareTo(_eq2.refEquip.EquipId);
        }

        return sortResult;
    }

    public bool CheckWashQualityRequire(EquipWashType _washType)
    {
        var condition = RefEquipWashConditions.GetEquipWashConditions(_washType);
        return CheckWashQualityRequire(condition);
    }

    public bool CheckWashQualityRequire(RefEquipWashConditions _condition)
    {
        // A null condition counts as not allowed rather than throwing.
        if (_condition != null)
        {
            return _condition.Qualities.Contains(this.refEquip.Quality);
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

    public bool CheckCanWash(RefEquipWashConditions _condition, bool _warning)
    {
        // Short-circuits in order, so the level and VIP checks (and any warnings they raise) only
        // run once quality passes, and VIP is skipped if the level check fails.
        return CheckWashQualityRequire(_condition) &&
                CheckWashOpenLevel(_condition, _warning) &&
                CheckWashVipCondition(_condition, _warning);
    }

    public bool HasWashed()
    {
        for (int i = 0; i < washAttrList.Count; i++)
        {
            // Counts as washed only when some bonus is strictly positive; zero or negative entries
            // are ignored.
            if (washAttrList[i].addValue > 0)
                return true;
        }
        return false;
    }

    public RefEquipUp GetRefEquipUp()
    {
        // Looks up the row for the next enhance level. For example, slot index 3 at level 5 gives
        // id 3006.
        int upgradeId = (int)this.refEquip.Index * 1000 + this.enhanceLevel + 1;
        return RefEquipUp.GetRefEquipUp(upgradeId);
    }

    public List<EquipAttr> GetAttrsList()
    {
        var result = new List<EquipAttr>();
        // Copy, so matched entries can be removed below without touching washAttrList.
        var washTemp = new List<EquipAttr>(this.washAttrList);

        // 基础属性
        for (int index = 0; index < refEquip.AttributeType.Count; index++)
        {
            var tA = this.refEquip.AttributeType[index];
            // AttributeType, UpValue and BaseValue are read in parallel, so they must be the same
            // length. For example, level 4, UpValue 10 and BaseValue 50 give 90.
            var baseValue = this.enhanceLevel * this.refEquip.UpValue[index] + this.refEquip.BaseValue[index];

            var equipAttr = new EquipAttr();
            equipAttr.SetValue(tA, baseValue);
            result.Add(equipAttr);

            // Only the first wash entry of this buff type is merged and removed. Further entries
            // of the same type stay in washTemp and are appended separately below.
            var washData = this.GetWashAttr(tA);
            if (washData != null)
            {
                // The attribute is marked washed only when the matched bonus is positive, though
                // the bonus is added whatever its sign.
                equipAttr.SetValue(tA, baseValue + washData.addValue);
                equipAttr.washed = washData.addValue > 0;
                washTemp.Remove(washData);
            }
        }

        // 洗卡属性
        foreach (var item in washTemp)
        {
            // Wash bonuses with no matching base stat are kept only if positive. The same
            // instances from washAttrList are added, so setting washed here also changes the
            // stored entries.
            if (item.addValue > 0)
            {
                item.washed = true;
                result.Add(item);
            }
        }
        return result;
    }

    public EquipAttr GetWashAttr(BuffType _buffType)
    {
        foreach (var item in this.washAttrList)
        {
            if (item.buffType == _buffType)
            {
                return item;
            }
        }
        return null;
    }

    public int GetWashAttrAddValue(BuffType _buffType)
    {
        var washAttr = this.GetWashAttr(_buffType);
        // Returns 0 when the type has no wash entry.
        if (washAttr == null) return 0;
        return washAttr.addValue;
    }

    public static int GetEquipUpgradeGoldCost(EquipInfo _eqInfo)
    {
        return GetEquipUpgradeGoldCost(_eqInfo.refEquip.Index, _eqInfo.enhanceLevel, _eqInfo.refEquip.Quality);
    }

    public static int GetEquipUpgradeGoldCost(EquipType _Index, int _enhanceLevel, CardQuality_Type _quality)
    {
        int upgradeId = (int)_Index * 1000 + _enhanceLevel + 1;

        var refUpgrade = RefEquipUp.GetRefEquipUp(upgradeId);
        // No row for the next level (for example beyond the last defined level) yields a cost of
        // 0.
        if (refUpgrade == null)
        {
            return 0;
        }

        float factor = Singleton<GeneralDefine>.Instance.GetEquipUpgradeFactor(_quality);
        // The int cast truncates. For example, CostGold 1000 with factor 1.5 gives 1500, and 999 ×
        // 0.5 gives 499.
        return (int)(refUpgrade.CostGold * factor);
    }

    public string GetEquipedCardName()
    {
        // Id 0 means the item is not worn by any card.
        if (this.equipCardId == 0L)
        {
            return string.Empty;
        }
        // The long card id is narrowed to int for the lookup. A missing card also yields an empty
        // name.
        var cardInfo = Singleton<CardListMgr>.Instance.GetPlayerCardInfo((int)this.equipCardId);
        if (cardInfo == null)
        {
            return string.Empty;
        }
        var qualityColor = Singleton<GeneralDefine>.Instance.GetCardQualityColor(cardInfo.quality);
        return cardInfo.cardData.GetName().FormatColorString(qualityColor);
    }

    public int GetPower()
    {
        // Power is the plain sum of all attribute values, each weighted 1. The attribute list is
        // rebuilt on every call, including each call made from a comparer.
        int _power = 0;

        var _attrList = GetAttrsList();
        for (int i = 0; i < _attrList.Count; ++i)
        {
            int weight = 1;
            _power += weight * _attrList[i].addValue;
        }

        return _power;
    }

    public string GetPrintStr()
    {
        // Debug text with tab-separated fields, followed by the localized power label and value.
        string descStr = GameMessage.GetLang("EquipmentInfo");
        descStr += "sId: " + sId + "\t\t\t";
        descStr += "Slot: " + refEquip.Index + "\t\t\t";

        descStr += "equipCardId: " + equipCardId + "\t\t\t";
        descStr += "Name: " + refEquip.GetName() + "\t\t\t";
        descStr += "cellIndex: " + cellIndex + "\t\t\t";
        descStr += "enhanceLevel: " + enhanceLevel + "\t\t\t";
        descStr += GameMessage.GetLang("FightPower") + GetPower().ToString();

        return descStr;
    }

    /**
    * 获取加算
    */
    public int GetFixedAddition(BuffType _type)
    {
        int attrAdd = 0;
        var _attrList = GetAttrsList();
        // Uses the first attribute of the requested type from the merged list; if there is none,
        // the result is 0.
        var findIndex = _attrList.FindIndex((item) =>
        {
            return item.buffType == _type;
        });

        if (findIndex == -1)
        {
            return attrAdd;
        }

        attrAdd = _attrList[findIndex].addValue;
        return attrAdd;
    }

    /**
    * 获取百分比加成
    */
    public int GetPercentAddition(BuffType _type)
    {
        return 0;
    }
}

/// <summary>
/// One buff type and value, used both for a stored wash bonus and for a computed total attribute.
/// </summary>
public class EquipAttr
{
    public BuffType buffType;
    public int addValue;   // 加算洗卡
    /// <summary>
    /// Set only by EquipInfo.GetAttrsList; it stays false for entries created by SetData.
    /// </summary>
    public bool washed;

    public EquipAttr()
    {

    }

    public void SetValue(core.EquipWashAttr.data _data)
    {
        // The numeric buff type from the server record is cast straight to the enum.
        this.buffType = (BuffType)_data.buffType;
        this.addValue = _data.addition;
    }

    public void SetValue(BuffType _buffType, int _addValue)
    {
        this.buffType = _buffType;
        this.addValue = _addValue;
    }

    public string PrintStr()
    {
        // Multi-line debug dump of the three fields.
        string str = string.Empty;
        str += "BuffType:  " + this.buffType.ToString() + "\n";
        str += "addValue:  " + this.addValue + "\n";
        str += "washed:  " + this.washed.ToString() + "\n";
        return str;
    }
}
