/*
 * Holds rows of a table that ties a prize type and item id to a uniform id, price, icon and source
 * list, plus static helpers that turn any (PrizeType, id) pair into display data. Rows arrive one
 * at a time through LoadByLine and are read back from the shared uniformItem dictionary, which
 * must be filled before any lookup. GetRef(int) is a keyed lookup, while the price and id helpers
 * scan every row. The name, quality, icon, info and description helpers switch on PrizeType and
 * either return a fixed or localized value for currency-like types or ask the matching per-type
 * table for its row. When that row is missing they fall back to an empty string or a default
 * number.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RefUniformItem : RefBase
{
    /// <summary>
    /// Shared registry that every static lookup below reads from; GetRef(int) treats its key as the
    /// uniform id, and nothing in this class adds to it.
    /// </summary>
    public static Dictionary<int, RefUniformItem> uniformItem = new Dictionary<int, RefUniformItem>();

    public int UniformID;
    public PrizeType ItemType;
    public int ItemID;
    public int Price;
    public string IconID;
    public List<int> ProduceIdList;
    public int ConvertGuildDonate;

    /// <summary>
    /// Returns the same column name that LoadByLine reads into UniformID, so the row key and
    /// UniformID come from one column.
    /// </summary>
    public override string GetFirstKeyName()
    {
        return "UniformID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        // The base loader runs before any column is read, so each Get* call below sees the row
        // RefBase has already handled.
        base.LoadByLine(_value, _line);

        this.UniformID          =             this.GetInt("UniformID");
        // GetEnum returns an untyped value for the given enum type, so it is cast back to
        // PrizeType here.
        this.ItemType           = (PrizeType) this.GetEnum("ItemType", typeof(PrizeType));
        this.ItemID             =             this.GetInt("ItemID");
        this.Price              =             this.GetInt("Price");
        this.IconID             =          this.GetString("IconID");
        this.ProduceIdList      =          this.GetList<int>("ProduceIdList", typeof(int)); //每一个数据参数为获得该道具的直接源头
        this.ConvertGuildDonate =             this.GetInt("ConvertGuildDonate");
    }

    /// <summary>
    /// Keyed lookup by uniform id. TryGetValue leaves _data null when the key is absent, so a miss
    /// logs an error and returns null, and callers must check the result; for example GetRef(99)
    /// with no key 99 logs "...key:99" and yields null.
    /// </summary>
    public static RefUniformItem GetRef(int _id)
    {
        RefUniformItem _data = null;
        RefUniformItem.uniformItem.TryGetValue(_id, out _data);
        if (_data == null)
        {
            Debug.LogError("总表里面没有配置这个ID啊,大哥....error UniformItem key:" + _id);
        }
        return _data;
    }

    /// <summary>
    /// Reverse lookup by content: a linear scan over every row that returns the first one whose
    /// ItemType and ItemID both match. Null entries are skipped. If two rows share the pair, the
    /// one returned depends on dictionary enumeration order. A miss logs an error and returns null.
    /// </summary>
    public static RefUniformItem GetRef(PrizeType _type , int _itemID)
    {
        foreach(RefUniformItem one in RefUniformItem.uniformItem.Values)
        {
            if(one == null)
            {
                continue;
            }
            if(one.ItemType == _type && one.ItemID == _itemID)
            {
                return one;
            }
        }
        Debug.LogError("找不到对应的RefUniformItem,PrizeType：  " + _type + "\t\t\titemID:  " + _itemID);

        return null;
    }

    /// <summary>
    /// Same scan as GetRef(PrizeType, int) but returns only the UniformID. A miss returns 0 and
    /// logs nothing.
    /// </summary>
    public static int GetUniformItemId(PrizeType _type , int _itemID)
    {
        foreach (RefUniformItem one in RefUniformItem.uniformItem.Values)
        {
            if (one == null)
            {
                continue;
            }
            if (one.ItemType == _type && one.ItemID == _itemID)
            {
                return one.UniformID;
            }
        }
        return 0;
    }

    /// <summary>
    /// Same scan, returning the matching row's Price. A miss gives 0 without logging, which
    /// GetEquipSell relies on to add nothing for unpriced equipment.
    /// </summary>
    public static int GetItemSell(PrizeType _itemType, int _itemId)
    {
        foreach (RefUniformItem one in RefUniformItem.uniformItem.Values)
        {
            if (one == null)
            {
                continue;
            }
            if (one.ItemType == _itemType && one.ItemID == _itemId)
            {
                    return one.Price;
            }
        }

        return 0;
    }

    /// <summary>
    /// Display name for a prize: fixed currency types use localized keys, and table-backed types
    /// (Item, Card, Equip, Equipchip, Cardchip, Rune) ask their table for the row and use its
    /// GetName. A missing row, and types such as Dollar, Friendship, Activity, TeamExp, Other and
    /// any unlisted type, give an empty string.
    /// </summary>
    public static string GetItemName(PrizeType _type , int _id)
    {
        switch(_type)
        { 
            case PrizeType.None:
                // Under PrizeType.None only ids 15 and 16 have meaning. GetItemQuality,
                // GetItemIconID, GetItemInfo and GetItemDescribe special-case the same two ids, so
                // they have to change together.
                if(_id == 15)
                {
                    return GameMessage.GetLang("FullPondName");
                }
                if (_id == 16)
                {
                    return GameMessage.GetLang("RatePondName");
                }
                return string.Empty;
            case PrizeType.Dollar:
                return string.Empty;
            case PrizeType.Gold:
                return GameMessage.GetLang("$Win_BossLevelResult_Gold");
            case PrizeType.Friendship:
                return string.Empty;
            case PrizeType.Crystal:
                return GameMessage.GetLang("$crystal");
            case PrizeType.Activity:
                return string.Empty;
            case PrizeType.TeamExp:
                return string.Empty;
            case PrizeType.ExpDust:
                return GameMessage.GetLang("ExpDust");
            case PrizeType.GuildDonate:
                return GameMessage.GetLang("GuildDonate");
            case PrizeType.Item:
                {
                    RefItem item = RefItem.GetRefItem(_id);
                    if(item == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return item.GetName();
                    }
                }
            case PrizeType.Card:
                {
                    RefCard card = RefCard.GetCardData(_id);
                    if (card == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return card.GetName();
                    }
                }
            case PrizeType.Equip:
                {
                    RefEquipInfo equip = RefEquipInfo.GetRefEquip(_id);
                    if (equip == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return equip.GetName();
                    }
                }
            case PrizeType.Equipchip:
                {
                    RefEquipChip chip = RefEquipChip.GetRef(_id);
                    if (chip == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return chip.GetName();
                    }
                }
            case PrizeType.Cardchip:
                {
                    RefCardChip chip = RefCardChip.GetRefCardChip(_id);
                    if (chip == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return chip.GetName();
                    }
                }
            case PrizeType.DreamCoin:
                return GameMessage.GetLang("DreamCoin");
            case PrizeType.Fame:
                return GameMessage.GetLang("Fame");
            case PrizeType.SoulStone:
                return GameMessage.GetLang("SoulStone");
            case PrizeType.Rune:
                {
                    RefRune rune = RefRune.GetRef(_id);
                    if(rune == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return rune.GetName();
                    }
                }
            case PrizeType.Other:
                return string.Empty;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// 用于各种接口返回数据
    /// 根据类型和id获得物品或者卡片的品质
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_id"></param>
    /// <returns></returns>
    public static int GetItemQuality(PrizeType _type, int _id)
    {
        // Currency-like types return 0. Table-backed types return the quality stored on their row,
        // and a missing row breaks out to the final return of 1. Fame is not among the listed
        // types, so it reaches the default and also returns 1.
        switch (_type)
        {
            case PrizeType.None:
                if (_id == 15)
                {
                    return 5;
                }
                if (_id == 16)
                {
                    return 5;
                }
                return 0;
            case PrizeType.Dollar:
                return 0;
            case PrizeType.Gold:
                return 0;
            case PrizeType.Friendship:
                return 0;
            case PrizeType.Crystal:
                return 0;
            case PrizeType.Activity:
                return 0;
            case PrizeType.TeamExp:
                return 0;
            case PrizeType.DreamCoin:
                return 0;
            case PrizeType.SoulStone:
                return 0;
            case PrizeType.ExpDust:
                return 0;
            case PrizeType.GuildDonate:
                return 0;
            case PrizeType.Item:
                {
                    RefItem item = RefItem.GetRefItem(_id);
                    if (item != null)
                    {
                        return item.Quality;
                    }
                }
                break;
            case PrizeType.Card:
                {
                    // The top star count is 8 when the version flag openMaxStarAight is on and 7
                    // otherwise, and quality is ranked relative to it rather than to a fixed
                    // number.
                    int maxStart = PluginSingleton<VersionMgr>.Instance.openMaxStarAight ? 8 : 7;

                    RefCard card = RefCard.GetCardData(_id);
                    // Quality comes from the second StarLevel entry. With the flag off, a value of
                    // 7 gives 5, 6 gives 4, and anything else gives 3. With the flag on, 7 gives
                    // only 4. Cards with fewer than two entries, or no row, fall through to 1.
                    if (card != null && card.StarLevel.Count >= 2)
                    {
                        if (card.StarLevel[1] == maxStart)
                        {
                            return 5;
                        }
                        else if (card.StarLevel[1] == (maxStart - 1))
                        {
                            return 4;
                        }
                        else
                        {
                            return 3;
                        }
                    }
                }
                break;
            case PrizeType.Equip:
                {
                    RefEquipInfo equip = RefEquipInfo.GetRefEquip(_id);
                    if (equip != null)
                    {
                        return (int)equip.Quality;
                    }
                }
                break;
            case PrizeType.Equipchip:
                {
                    RefEquipChip chip = RefEquipChip.GetRef(_id);
                    if (chip != null)
                    {
                        return chip.Quality;
                    }
                }
                break;
            case PrizeType.Cardchip:
                {
                    RefCardChip chip = RefCardChip.GetRefCardChip(_id);
                    if (chip != null)
                    {
                        return chip.Quality;
                    }
                }
                break;
            case PrizeType.Rune:
                {
                    RefRune rune = RefRune.GetRef(_id);
                    // Unlike the other table types, a missing rune returns 1 directly instead of
                    // breaking out.
                    if(rune == null)
                    {
                        return 1;
                    }
                    else
                    {
                        return (int)rune.Quality;
                    }
                }
            case PrizeType.Other:
                break;
            default:
                break;
        }

        // Shared fallback for missing rows, Other, Fame and any unlisted type.
        return 1;
    }

    /// <summary>
    /// 根据类型和id获得物品或者卡片的iconid
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_id"></param>
    /// <returns></returns>
    public static string GetItemIconID(PrizeType _type, int _id)
    {
        // Currency-like icons are names held on the GeneralDefine singleton, table-backed types
        // read the icon field of their row, and a missing row or an unlisted type gives an empty
        // string. FlameGold and VipExp get icons here even though GetItemName has no case for
        // them.
        switch (_type)
        {
            case PrizeType.None:
                if (_id == 15)
                {
                    // Reads the icon from the uniform table itself, so a uniformItem row keyed 15
                    // must exist; otherwise GetRef logs and returns null. Key 16 below has the
                    // same requirement.
                    return GetRef(15).IconID; // FullPondName
                }
                if (_id == 16)
                {
                    return GetRef(16).IconID; // RatePondName
                }
                return string.Empty;
            case PrizeType.Dollar:
                return PluginSingleton<GeneralDefine>.Instance.DollarIcon;
            case PrizeType.Gold:
                return PluginSingleton<GeneralDefine>.Instance.GoldIcon;
            case PrizeType.Friendship:
                return PluginSingleton<GeneralDefine>.Instance.Friendshipcon;
            case PrizeType.Crystal:
                return PluginSingleton<GeneralDefine>.Instance.CrystalIcon;
            case PrizeType.Activity:
                return PluginSingleton<GeneralDefine>.Instance.ActivityIcon;
            case PrizeType.TeamExp:
                return PluginSingleton<GeneralDefine>.Instance.TeamExpIcon;
            case PrizeType.Fame:
                return PluginSingleton<GeneralDefine>.Instance.FameIcon;
            case PrizeType.DreamCoin:
                return PluginSingleton<GeneralDefine>.Instance.DreamCoin;
            case PrizeType.SoulStone:
                return PluginSingleton<GeneralDefine>.Instance.SoulStoneIcon;
            case PrizeType.ExpDust:
                return PluginSingleton<GeneralDefine>.Instance.ExpDustIcon;
            case PrizeType.GuildDonate:
                return PluginSingleton<GeneralDefine>.Instance.GuildDonate;
            case PrizeType.FlameGold:
                return PluginSingleton<GeneralDefine>.Instance.FlameGold;
            case PrizeType.VipExp:
                return PluginSingleton<GeneralDefine>.Instance.VipExp;
            case PrizeType.Item:
                {
                    RefItem item = RefItem.GetRefItem(_id);
                    if (item == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return item.IconID;
                    }
                }
            case PrizeType.Card:
                {
                    RefCard card = RefCard.GetCardData(_id);
                    if (card == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        // Cards keep no icon of their own; the icon comes from the card's model
                        // row, looked up by ModelID.
                        return RefModel.GetModel(card.ModelID).GetIconID();
                    }
                }
            case PrizeType.Equip:
                {
                    RefEquipInfo equip = RefEquipInfo.GetRefEquip(_id);
                    if (equip == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return equip.Icon;
                    }
                }
            case PrizeType.Equipchip:
                {
                    RefEquipChip chip = RefEquipChip.GetRef(_id);
                    if (chip == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return chip.Icon;
                    }
                }
            case PrizeType.Cardchip:
                {
                    RefCardChip chip = RefCardChip.GetRefCardChip(_id);
                    if (chip == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return chip.IconID;
                    }
                }
            case PrizeType.Rune:
                {
                    RefRune rune = RefRune.GetRef(_id);
                    if (rune == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return rune.Icon;
                    }
                }

            case PrizeType.Other:
                break;
            default:
                break;
        }

        return string.Empty;
    }

    /// <summary>
    /// 用于各种接口返回数据
    /// </summary>
    /// <param name="_type">物品类型</param>
    /// <param name="_id">物品ID</param>
    /// <param name="_count">物品数量</param>
    /// <returns></returns>
    public static string GetItemInfo(PrizeType _type , int _id , int _count)
    {
        // Builds a short info line. Countable types show the localized "Number" label followed by
        // the count; for example Gold with a count of 500 gives that label plus "500". Card, Equip
        // and Equipchip ignore the count and describe the item's level or stats instead. Types
        // without a case, such as FlameGold and VipExp, give an empty string.
        switch (_type)
        {
            case PrizeType.None:
                if (_id == 15)
                {
                    return GameMessage.GetLang("FullPondName");
                }
                if (_id == 16)
                {
                    // The count is read in units of 1/10000 and shown as a percent with one
                    // decimal: a count of 250 becomes 0.025, which the "P1" format prints as about
                    // "2.5%", with the exact form depending on culture.
                    return GameMessage.GetLang("RatePondName") + ":" + ((_count / 10000.0f).ToString("P1"));
                }
                return string.Empty;
            case PrizeType.Dollar:
                return GameMessage.GetLang("Number")+_count;
            case PrizeType.Gold:
                return GameMessage.GetLang("Number")+_count;
            case PrizeType.Friendship:
                return GameMessage.GetLang("Number")+_count;
            case PrizeType.Crystal:
                return GameMessage.GetLang("Number")+_count;
            case PrizeType.Activity:
                return GameMessage.GetLang("Number")+_count;
            case PrizeType.TeamExp:
                return GameMessage.GetLang("Number")+_count;
            case PrizeType.Item:
                return GameMessage.GetLang("Number")+_count;
            case PrizeType.Card:
                // For cards the count is not used; the line shows the card row's CardLevel after
                // the localized "Level" label.
                return GameMessage.GetLang("Level") + RefCard.GetCardData(_id).CardLevel;
            case PrizeType.Equip:
                {
                    RefEquipInfo equip = RefEquipInfo.GetRefEquip(_id);
                    List<string> lijst = new List<string>();
                    // Shows at most the first two attributes and stops early if the equipment has
                    // fewer. BaseValue is indexed in step with AttributeType. With attributes
                    // [Attack, Defend, MaxHp], the result is the Attack and Defend entries as
                    // "name+value" pairs joined by three spaces.
                    for (int i = 0; i < 2; i++)
                    {
                        if (i >= equip.AttributeType.Count)
                            break;
                        BuffType buff = equip.AttributeType[i];
                        lijst.Add(string.Format("{0}+{1}", GeneralDefine.GetPropName(buff), equip.BaseValue[i]));
                    }
                    return string.Join("   ", lijst.ToArray());
                }
                case PrizeType.Equipchip:
            {
                    RefEquipChip chip = RefEquipChip.GetRef(_id);
                    // An equipment chip has no stats of its own; it is mapped through EquipID to
                    // its equipment, and that equipment's first two stats are shown.
                    RefEquipInfo equip = RefEquipInfo.GetRefEquip(chip.EquipID);
                    List<string> lijst = new List<string>();
                    for(int i = 0; i < 2; i++)
                    {
                        if (i >= equip.AttributeType.Count)
                            break;
                        BuffType buff = equip.AttributeType[i];
                        lijst.Add(string.Format("{0}+{1}", GeneralDefine.GetPropName(buff), equip.BaseValue[i]));
                    }
                    return string.Join("   ", lijst.ToArray());
            }
                // These types all share the same "Number" plus count text as the currencies above.
                case PrizeType.Cardchip:
                case PrizeType.DreamCoin:
                case PrizeType.SkillPoint:
                case PrizeType.SoulStone:
                case PrizeType.EvolveStone:
                case PrizeType.Fame:
                case PrizeType.Rune:
                case PrizeType.ExpDust:
                case PrizeType.GuildDonate:
                case PrizeType.Other:
                    return GameMessage.GetLang("Number") + _count;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// 获取符文描述
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public static string GetRuneDesc(int _id)
    {
        // A missing rune gives an empty string. A rune chip is described by how many of it merge
        // into its main rune. A full rune lists each attribute as "name+value", one per line.
        RefRune rune = RefRune.GetRef(_id);
        if (rune == null)
        {
            return string.Empty;
        }
        string desc = string.Empty;
        if(rune.IsChip())
        {
            RefRune _main = rune.GetChipToRune();
            if (_main == null)
            {
                return string.Empty;
            }
            // Gets the format from RefLanguage rather than GameMessage, and passes the merge count
            // needed for this chip id as argument 0 and the main rune's name as argument 1.
            desc = string.Format(RefLanguage.GetLang("MergeGet"), _main.GetMergeNeedCount(_id), _main.GetName());
        }
        else
        {
            int _count = rune.AttributeType.Count;
            for(int i = 0; i < _count; ++i)
            {
                BuffType _bt = rune.AttributeType[i];
                // AttributeValue is indexed in parallel with AttributeType, so the two lists are
                // expected to be the same length.
                int _value = rune.AttributeValue[i];
                desc += GetAttributeName(_bt) + "+" + GetRuneAttributeValue(_bt, _value);
                // The line break goes only between entries, never after the last one. Attack 100
                // and CritDamage 1500 produce the Attack name+"100", then "\r\n", then the
                // CritDamage name+"15%".
                if(i != _count - 1)
                {
                    desc += "\r\n";
                }
            }
        }

        return desc;
    }

    /// <summary>
    /// 根据类型和id获得物品或者卡片的描述信息
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_id"></param>
    /// <returns></returns>
    public static string GetItemDescribe(PrizeType _type, int _id)
    {
        // Same dispatch shape as GetItemName, but using description keys and each row's
        // GetDescription. Runes delegate to GetRuneDesc so that chips and full runes are described
        // differently.
        switch (_type)
        {
            case PrizeType.None:
                if (_id == 15)
                {
                    return GameMessage.GetLang("FullPondDesc");
                }
                if (_id == 16)
                {
                    return GameMessage.GetLang("RatePondDesc");
                }
                return string.Empty;
            case PrizeType.Dollar:
                return string.Empty;
            case PrizeType.Gold:
                return GameMessage.GetLang("GoldDesc");
            case PrizeType.Friendship:
                return string.Empty;
            case PrizeType.Crystal:
                return GameMessage.GetLang("CrystalDesc");
            case PrizeType.Activity:
                return string.Empty;
            case PrizeType.TeamExp:
                return string.Empty;
            case PrizeType.ExpDust:
                return GameMessage.GetLang("ExpDustDesc");
            case PrizeType.GuildDonate:
                return GameMessage.GetLang("GuildDonateDesc");
            case PrizeType.Item:
                {
                    RefItem item = RefItem.GetRefItem(_id);
                    if (item == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return item.GetDescription();
                    }
                }
            case PrizeType.Card:
                {
                    RefCard card = RefCard.GetCardData(_id);
                    if (card == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return card.GetDescription();
                    }
                }
            case PrizeType.Equip:
                {
                    RefEquipInfo equip = RefEquipInfo.GetRefEquip(_id);
                    if (equip == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return equip.GetDescription();
                    }
                }
            case PrizeType.Equipchip:
                {
                    RefEquipChip chip = RefEquipChip.GetRef(_id);
                    if (chip == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return chip.GetDescription();
                    }
                }
            case PrizeType.Cardchip:
                {
                    RefCardChip chip = RefCardChip.GetRefCardChip(_id);
                    if (chip == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return chip.GetDescription();
                    }
                }
            case PrizeType.DreamCoin:
                return GameMessage.GetLang("DreamCoinDesc");
            case PrizeType.Fame:
                return GameMessage.GetLang("FameDesc");
            case PrizeType.SoulStone:
                return GameMessage.GetLang("SoulStoneDesc");
            case PrizeType.Rune:
                return GetRuneDesc(_id);
            case PrizeType.Other:
                return string.Empty;
            default:
                return string.Empty;
        }
    }

    public static string GetBreakSkillAttName(BuffType buffType)
    {
        // The localization key is built from the enum member's name, so BuffType.Attack looks up
        // "BreakSkill_Attack"; renaming an enum member changes the key.
        return GameMessage.GetLang(string.Format("BreakSkill_{0}", buffType.ToString()));
    }

    /// <summary>
    /// Level-type and flat stats print as plain integers. HpLeech, AtkSpeed and CritDamage are
    /// stored in hundredths of a percent and divided by 100, so 1250 prints as "12.5%". Any other
    /// buff type gives an empty string.
    /// </summary>
    public static string GetRuneAttributeValue(BuffType buffType , int Value)
    {
        switch(buffType)
        {
            case BuffType.CritLevel:
            case BuffType.CritResistLevel:
            case BuffType.DodgeLevel:
            case BuffType.PercisionLevel:
            case BuffType.ParryLevel:
            case BuffType.BreakParryLevel:
            case BuffType.MaxHp:
            case BuffType.Attack:
            case BuffType.Defend:
                return Value.ToString();

            case BuffType.HpLeech:
            case BuffType.AtkSpeed:
            case BuffType.CritDamage:
                return (Value / 100.0f) + "%";
        }

        return string.Empty;
    }

    public static string GetAttributeName(BuffType buffType)
    {
        // Rate and level variants of a stat share the label key of the level variant; for example
        // Percision and PercisionLevel both use "Prop_PercisionLevel". Unlisted buff types give an
        // empty string.
        switch (buffType)
        {
            case BuffType.MaxHp:
                return GameMessage.GetLang("Prop_MaxHp");
            case BuffType.Percision:
            case BuffType.PercisionLevel:
                return GameMessage.GetLang("Prop_PercisionLevel");
            case BuffType.CritResistRate:
            case BuffType.CritResistLevel:
                return GameMessage.GetLang("Prop_CritResistLevel");
            case BuffType.Parry:
            case BuffType.ParryLevel:
                return GameMessage.GetLang("Prop_ParryLevel");
            case BuffType.Dodge:
            case BuffType.DodgeLevel:
                return GameMessage.GetLang("Prop_DodgeLevel");
            case BuffType.CritRate:
            case BuffType.CritLevel:
                return GameMessage.GetLang("Prop_CritLevel");
            case BuffType.Defend:
                return GameMessage.GetLang("Prop_Defend");
            case BuffType.Attack:
                return GameMessage.GetLang("Prop_Attack");

            case BuffType.DamagePer:
                // DamagePer and DefensePer use team-skill label keys instead of keys built from
                // their own names.
                return GameMessage.GetLang("Prop_TeamSkillDamagePer");
            case BuffType.DefensePer:
                return GameMessage.GetLang("Prop_TeamSkillDefensePer");
                
            case BuffType.BreakParry:
            case BuffType.BreakParryLevel:
                return GameMessage.GetLang("Prop_BreakParryLevel");
            case BuffType.CritDamage:
                return GameMessage.GetLang("Prop_CritDamage");
            case BuffType.HpLeech:
                return GameMessage.GetLang("Prop_HpLeech");
            case BuffType.AtkSpeed:
                return GameMessage.GetLang("Prop_AtkSpeed");

            case BuffType.CritDamageDefense:
            case BuffType.FinalDamage:
            case BuffType.FinalDefense:
            case BuffType.HealAddition:
            case BuffType.HealedAddition:
            case BuffType.LongDmgPer:
            case BuffType.LongDefPer:
            case BuffType.ShortDmgPer:
            case BuffType.ShortDefPer:
            case BuffType.MaleDmgPer:
            case BuffType.MaleDefPer:
            case BuffType.FemaleDmgPer:
            case BuffType.FemaleDefPer:
            case BuffType.SupportDmgPer:
            case BuffType.SupportDefPer:
            case BuffType.AtkDmgPer:
            case BuffType.AtkDefPer:
            case BuffType.DefDmgPer:
            case BuffType.DefDefPer:
            case BuffType.ActiveSkillDmgPer:
            case BuffType.ActiveSkillDefPer:
            case BuffType.NormalSkillDmgPer:
            case BuffType.NormalSkillDefPer:
            case BuffType.EasternDmgPer:
            case BuffType.EasternDefPer:
            case BuffType.WesternDmgPer:
            case BuffType.WesternDefPer:
            case BuffType.KingdomsDmgPer:
            case BuffType.KingdomsDefPer:
            case BuffType.BlizzardDmgPer:
            case BuffType.BlizzardDefPer:
                // For this group the key is "Prop_" plus the enum member's name, so FinalDamage
                // looks up "Prop_FinalDamage".
                return GameMessage.GetLang("Prop_" + buffType.ToString());

        }

        return string.Empty;
    }
    
    /// <summary>
    /// Equipment and card chips count as chips by type alone. A rune depends on its row, and a
    /// missing rune counts as not a chip. Every other type returns false.
    /// </summary>
    public static bool IsChip(PrizeType _type , int _id)
    {
        switch(_type)
        {
            case PrizeType.Equipchip:
            case PrizeType.Cardchip:
                return true;

            case PrizeType.Rune:
                RefRune _data = RefRune.GetRef(_id);
                if(_data == null)
                {
                    return false;
                }

                return _data.IsChip();
        }

        return false;
    }

    /// <summary>
    /// Sell value is the equipment's table price plus what was spent enhancing it. A price of 200
    /// and an enhanceCost of 350 give 550, and equipment with no uniform row yields just its
    /// enhanceCost.
    /// </summary>
    public static int GetEquipSell(EquipInfo _eqInfo)
    {
        int _count = 0;
        _count += RefUniformItem.GetItemSell(PrizeType.Equip, _eqInfo.refEquip.EquipId);
        _count += _eqInfo.enhanceCost;
        return _count;
    }
}
