/*
 * Describes equipment fragments: the equipment they build, how many are needed, and the gold and
 * soul stone cost. GetRef finds a row in the static equipChip map. GetName and GetDescription turn
 * the stored language keys into text through RefLanguage.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefEquipChip : RefBase
{
    public static Dictionary<int, RefEquipChip> equipChip = new Dictionary<int, RefEquipChip>();

    /// <summary>
    /// Id
    /// </summary>
    public int ID;
    /// <summary>
    /// 名称
    /// </summary>
	public string Name;
    /// <summary>
    /// 图标
    /// </summary>
	public string Icon;
    /// <summary>
    /// 品质
    /// </summary>
	public int Quality;
    /// <summary>
    /// 装备Id
    /// </summary>
	public int EquipID;
    /// <summary>
    /// 装备碎片需求数
    /// </summary>
	public int ChipCount;
    /// <summary>
    /// 金币花费
    /// </summary>
	public int CostGold;
    /// <summary>
    /// 灵魂石花费
    /// </summary>
	public int SoulStone;
    /// <summary>
    /// 装备碎片描述
    /// </summary>
	public string Description;

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        this.ID = GetInt("ID");
        this.Name = GetString("Name");
        this.Icon = GetString("Icon");
        this.Quality = GetInt("Quality");
        this.EquipID = GetInt("EquipID");
        this.ChipCount = GetInt("ChipCount");
        this.CostGold = GetInt("CostGold");
        this.SoulStone = GetInt("SoulStone");
        this.Description = GetString("Description");
    }

    public static RefEquipChip GetRef(int _id)
    {
        RefEquipChip _equipchip = null;
        // On a miss, TryGetValue leaves _equipchip null, which triggers the log below and is what
        // gets returned.
        equipChip.TryGetValue(_id, out _equipchip);
		
        if (_equipchip == null)
        {
            Debug.LogError("error RefEquipChip key:" + _id);
        }
        return _equipchip;
    }
    //装备碎片名称
    public string GetName()
    {
        return RefLanguage.GetLang(this.Name);
    }
    //装备碎片描述
    public string GetDescription()
    {
        // The localized description is a format string whose {0} receives ChipCount. For a text
        // like "Collect {0} pieces" with ChipCount 30, the result reads "Collect 30 pieces".
        return string.Format(RefLanguage.GetLang(this.Description),this.ChipCount);
    }
}
