/*
 * Holds the fate table: each row gives stat bonuses, the cards that must share a team and the
 * equipment that must be worn. Rows are fetched by ID from the shared RefDataMgr singleton.
 * FateOpen and its two helpers test one card's team and equipment against a row. The string
 * builders turn a row into localized requirement and bonus text. FateData runs these calls for one
 * fate and keeps the result, together with a flag for each required card or item.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each instance is one table row; the Ratio fields are in ten-thousandths, as GetAdditionString
/// divides them by 10000 before showing a percentage.
/// </summary>
public class RefCardFate : RefBase
{
    public int ID;
    public string Name;
    public string IconID;
    public int ATKFixed;
    public int ATKRatio;
    public int DEFFixed;
    public int DEFRatio;
    public int HPFixed;
    public int HPRatio;
    /// <summary>
    /// Element 0 is matched against the checked card's own sid in TeamFateOpen and FateData; only
    /// elements from index 1 on are looked up by reference ID in the team.
    /// </summary>
    public List<int> NeedCardID;
    public List<int> NeedEquipID;


    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        // Called first: the GetInt, GetString and GetList calls below take only a column name, so
        // they read the row passed to the base.
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        Name = GetString("Name");
        IconID = GetString("IconID");
        ATKFixed = GetInt("ATKFixed");
        ATKRatio = GetInt("ATKRatio");
        DEFFixed = GetInt("DEFFixed");
        DEFRatio = GetInt("DEFRatio");
        HPFixed = GetInt("HPFixed");
        HPRatio = GetInt("HPRatio");
        NeedCardID = GetList<int>("NeedCardID", typeof(int));
        NeedEquipID = GetList<int>("NeedEquipID", typeof(int));
    }

    /// <summary>
    /// ID 0 returns a fresh row with empty requirement lists, so FateOpen on it returns true and
    /// the string builders add no requirement text; an unknown ID logs an error and returns null.
    /// </summary>
    public static RefCardFate GetCardFate(int _id)
    {
        RefCardFate tempValue = null;
        if (_id == 0)
        {
            return new RefCardFate { NeedCardID = new List<int>(), NeedEquipID = new List<int>() };
        }
        if (Singleton<RefDataMgr>.Instance.cardFate.TryGetValue(_id, out tempValue) == false)
        {
            Debug.LogError(string.Format("缘分ID ： {0} 没有填啊...", _id));
        }
        return tempValue;
    }

    /// <summary>
    /// A requirement group is checked only when it has entries, and an empty group counts as met,
    /// so a row that lists only equipment depends on equipment alone.
    /// </summary>
    public bool FateOpen(int _cardSid, List<EquipInfo> _equip, CardTeamData _team)
    {
        bool heroFateEnough = true;
        if (NeedCardID.Count > 0)
        {
            heroFateEnough = TeamFateOpen(_cardSid, _team);
        }
        bool equipFateEnough = true;
        if (NeedEquipID.Count > 0)
        {
            equipFateEnough = EquipFateOpen(_equip);
        }
        return heroFateEnough && equipFateEnough;
    }

    /// <summary>
    /// Returns false at once if the checked card itself is not in the team by sid; index 0 is
    /// skipped in the loop because that sid check stands for it.
    /// </summary>
    public bool TeamFateOpen(int _cardSid, CardTeamData _team)
    {
        if (!_team.IsExistTeamBySid(_cardSid))
        {
            return false;
        }
        for (int i = 1; i < NeedCardID.Count; ++i)
        {
            if (!_team.IsExistTeamByRefID(NeedCardID[i]))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Every listed ID must be found; two equal IDs are both satisfied by a single matching piece,
    /// because IsExistEquip is called for each ID on its own.
    /// </summary>
    public bool EquipFateOpen(List<EquipInfo> _equip)
    {
        for (int i = 0; i < NeedEquipID.Count; ++i)
        {
            if (!IsExistEquip(NeedEquipID[i], _equip))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Parts are joined without a separator, in this order: card requirements, equipment
    /// requirements, bonus text.
    /// </summary>
    public string GetFateViewString()
    {
        string fateString = string.Empty;
        if (NeedCardID.Count > 0)
        {
            fateString += GetNeedCardString();
        }
        if (NeedEquipID.Count > 0)
        {
            fateString += GetNeedEquipString();
        }
        return fateString + GetAdditionString();
    }

    /// <summary>
    /// Partner names start at index 1 and skip IDs with no card data; the name of index 0 leads the
    /// string.
    /// </summary>
    public string GetNeedCardString()
    {
        List<string> nameList = new List<string>();
        for (int i = 1, iMax = NeedCardID.Count; i < iMax; ++i)
        {
            RefCard cardData = RefCard.GetCardData(NeedCardID[i]);
            if (null == cardData)
            {
                continue;
            }
            nameList.Add(cardData.GetName());
        }
        string splitString = null;
        string retValue = null;
        if (Singleton<VersionMgr>.Instance.enSpace)
        {
            splitString = " ";
            retValue = splitString + RefCard.GetCardData(NeedCardID[0]).GetName() + splitString
               + GameMessage.GetLang("FateNeedHero", string.Join(", ", nameList.ToArray()));
        }
        else
        {
            // splitString is still null on this branch, so concatenating it adds nothing and the
            // lead name runs straight into the requirement text.
            retValue = RefCard.GetCardData(NeedCardID[0]).GetName() + splitString
               + GameMessage.GetLang("FateNeedHero", string.Join("、 ", nameList.ToArray()));
        }
        return retValue;
    }

    public string GetNeedEquipString()
    {
        List<string> nameList = new List<string>();
        // Missing equipment rows are skipped; names are always joined with "、 ", whether or not
        // enSpace is set.
        for (int i = 0, iMax = NeedEquipID.Count; i != iMax; ++i)
        {
            RefEquipInfo equip = RefEquipInfo.GetRefEquip(NeedEquipID[i]);
            if (null == equip)
            {
                continue;
            }
            nameList.Add(equip.GetName());
        }
        return GameMessage.GetLang("FateNeedEquip", string.Join("、 ", nameList.ToArray()));
    }

    /// <summary>
    /// Each stat field above zero adds one entry and zero or negative fields are left out; with no
    /// entries the result is empty. Example: ATKRatio 1500 becomes 0.15, which P0 formatting shows
    /// as 15 percent, with culture-dependent symbol spacing.
    /// </summary>
    string GetAdditionString()
    {
        List<string> additionList = new List<string>();
        string splitString = null;
        if (Singleton<VersionMgr>.Instance.enSpace)
        {
            splitString = " ";
        }
        if (ATKFixed > 0)
            additionList.Add(splitString + GameMessage.GetLang("FateAtkAddition") + ATKFixed);
        if (ATKRatio > 0)
            additionList.Add(splitString + GameMessage.GetLang("FateAtkAddition") + string.Format("{0:P0}", ATKRatio / 10000f));
        if (DEFFixed > 0)
            additionList.Add(splitString + GameMessage.GetLang("FateDefAddition") + DEFFixed);
        if (DEFRatio > 0)
            additionList.Add(splitString + GameMessage.GetLang("FateDefAddition") + string.Format("{0:P0}", DEFRatio / 10000f));
        if (HPFixed > 0)
            additionList.Add(splitString + GameMessage.GetLang("FateHpAddition") + HPFixed);
        if (HPRatio > 0)
            additionList.Add(splitString + GameMessage.GetLang("FateHpAddition") + string.Format("{0:P0}", HPRatio / 10000f));
        return string.Join(",", additionList.ToArray());
    }

    /// <summary>
    /// Linear search that matches on refEquip.EquipId; any one piece with that ID is enough.
    /// </summary>
    public static bool IsExistEquip(int _equipID, List<EquipInfo> _equipList)
    {
        for (int i = 0, iMax = _equipList.Count; i < iMax; ++i)
        {
            if (_equipList[i].refEquip.EquipId == _equipID)
            {
                return true;
            }
        }
        return false;
    }

    public string GetName()
    {
        // Name holds a language key, not display text.
        return GameMessage.GetLang(Name);
    }
}

/// <summary>
/// Display snapshot for one fate of one card. isOpen and needId are aligned by index, so isOpen[i]
/// tells whether needId[i] is met.
/// </summary>
public class FateData
{
    public bool fateOpen;
    public string fateName;
    public string fateDetail;
    public FateType fateType;
    public List<bool> isOpen;
    public List<int> needId;

    public FateData(int _fateId, int _cardSid, List<EquipInfo> _equip, CardTeamData _teamData)
    {
        RefCardFate refData = RefCardFate.GetCardFate(_fateId);
        fateOpen = refData.FateOpen(_cardSid, _equip, _teamData);
        fateName = refData.GetName();
        fateDetail = refData.GetFateViewString();
        // Card requirements take precedence: when both lists have entries, only cards get flags
        // and fateType is Hero. When both are empty, fateType keeps its default and needId and
        // isOpen stay null.
        if (refData.NeedCardID.Count > 0)
        {
            fateType = FateType.Hero;
            needId = new List<int>(refData.NeedCardID);
            isOpen = new List<bool>();
            // The first flag uses the card's sid and later flags use reference IDs, the same split
            // that TeamFateOpen uses, so the flags agree with fateOpen.
            isOpen.Add(_teamData.IsExistTeamBySid(_cardSid));
            for (int i = 1; i < needId.Count; i++)
            {
                isOpen.Add(_teamData.IsExistTeamByRefID(needId[i]));
            }
        }
        else if (refData.NeedEquipID.Count > 0)
        {
            fateType = FateType.Equip;
            needId = new List<int>(refData.NeedEquipID);
            isOpen = new List<bool>();
            for (int i = 0; i < needId.Count; i++)
            {
                isOpen.Add(RefCardFate.IsExistEquip(needId[i], _equip));
            }
        }
    }
}
