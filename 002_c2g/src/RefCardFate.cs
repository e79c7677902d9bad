/*
 * Holds fate rows: the cards and equipment a fate needs and the attack, defense and HP bonuses it
 * grants. The display methods turn a row into text. GetFateViewString joins the card part, the
 * equipment part and the bonus part with no separator between them. Names come from RefCard,
 * RefEquipInfo and the language tables.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefCardFate : RefBase
{
    public static Dictionary<int, RefCardFate> cardFate = new Dictionary<int, RefCardFate>();
    public override string GetFirstKeyName() { return "ID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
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

    public static RefCardFate GetCardFate(int _id)
    {
        RefCardFate _fale = null;
        // ID 0 yields an empty instance with empty lists.
        if (_id == 0)
            return new RefCardFate { NeedCardID = new List<int>(), NeedEquipID = new List<int>() };

        // Any other unknown ID logs an error and returns null.
        if(!cardFate.TryGetValue(_id,out _fale))
        {
            Debug.LogError("缘分ID ： " + string.Format("{0} 没有填啊...",_id));
            return _fale;
        }

        return _fale;
    }

    public string GetFateViewString()
    {
        string str = string.Empty;
        if(NeedCardID.Count > 0)
            str += GetNeedCardString();

        if(NeedEquipID.Count > 0)
            str += GetNeedEquipString();

        return str + GetAdditionString();
    }

    /// <summary>
    /// NeedCardID[0] names the card that leads the text; the remaining IDs are listed inside the
    /// FateNeedHero message. Unknown later IDs are skipped, but the list must not be empty and its
    /// first card must exist, or this throws.
    /// </summary>
    public string GetNeedCardString()
    {
        List<string> _nameList = new List<string>();

        for (int i = 1, count = NeedCardID.Count; i < count; ++i)
        {
            RefCard _card = RefCard.GetCardData(NeedCardID[i]);
            if (_card == null)
                continue;

            _nameList.Add(_card.GetName());
        }

        string space = string.Empty;
        // A space goes between the leading name and the message only when the version flag enSpace
        // is set.
        if (PluginSingleton<VersionMgr>.Instance.enSpace)
        {
            space = " ";
        }

        string _needCard = RefCard.GetCardData(NeedCardID[0]).GetName() + space
            + GameMessage.GetLang("FateNeedHero", string.Join("、 ", _nameList.ToArray()));

        return _needCard;
    }

    /// <summary>
    /// Lists the names of all needed equipment, skipping unknown IDs, inside the FateNeedEquip
    /// message.
    /// </summary>
    public string GetNeedEquipString()
    {
        List<string> _nameList = new List<string>();
        for(int i = 0,count = NeedEquipID.Count; i != count; ++i)
        {
            RefEquipInfo _card = RefEquipInfo.GetRefEquip(NeedEquipID[i]);
            if (_card == null)
                continue;
            
            _nameList.Add(_card.GetName());
        }

        string _needEquip = RefLanguage.GetLang("FateNeedEquip",string.Join("、 ",_nameList.ToArray()));

        return _needEquip;
    }

    /// <summary>
    /// Only positive bonuses appear, in the order attack, defense, HP, each fixed value before its
    /// ratio, joined by commas. Ratios are in ten-thousandths, so ATKRatio 1500 becomes 0.15 and
    /// prints as a whole percentage, 15%.
    /// </summary>
    private string GetAdditionString()
    {
        List<string> _resList = new List<string>();
        if(ATKFixed > 0)
        {
            _resList.Add(RefLanguage.GetLang("FateAtkAddition") + ATKFixed);
        }
        if (ATKRatio > 0)
        {
            _resList.Add(RefLanguage.GetLang("FateAtkAddition") + string.Format("{0:P0}", ATKRatio / 10000.0f));
        }
        if (DEFFixed > 0)
        {
            _resList.Add(RefLanguage.GetLang("FateDefAddition") + DEFFixed);
        }
        if (DEFRatio > 0)
        {
            _resList.Add(RefLanguage.GetLang("FateDefAddition") + string.Format("{0:P0}", DEFRatio / 10000.0f));
        }
        if (HPFixed > 0)
        {
            _resList.Add(RefLanguage.GetLang("FateHpAddition") + HPFixed);
        }
        if (HPRatio > 0)
        {
            _resList.Add(RefLanguage.GetLang("FateHpAddition") + string.Format("{0:P0}", HPRatio / 10000.0f));
        }

        return string.Join(",",_resList.ToArray());
    }

    public string GetName()
    {
        return RefLanguage.GetLang(Name);
    }
    
    public int ID;
    public string Name;
    public string IconID;
    public int ATKFixed;
    public int ATKRatio;
    public int DEFFixed;
    public int DEFRatio;
    public int HPFixed;
    public int HPRatio;
    public List<int> NeedCardID;
    public List<int> NeedEquipID;

}
