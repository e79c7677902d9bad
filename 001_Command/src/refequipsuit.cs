/*
 * Describes an equipment set keyed by SuitID, with its name, member equipment IDs and description.
 * GetSuitEquipList turns the member IDs into reward entries by resolving each one through
 * RefEquipInfo.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefEquipSuit : RefBase
{
    public int SuitID;
	public string SuitName;
	public List<int> EquipList;
	public string Description;
	
    public override string GetFirstKeyName()
    {
		return "SuitID";
    }
	
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        SuitID = GetInt("SuitID");
		SuitName = GetString("SuitName");
		EquipList = GetList<int>("EquipList", typeof(int));
		Description = GetString("Description");
    }
	
    public static RefEquipSuit GetRefEquipSuit(int _id)
    {
        RefEquipSuit info = null;
        // An unknown SuitID logs an error and returns null.
        if (!Singleton<RefDataMgr>.Instance.equipsuits.TryGetValue(_id, out info))
        {
            UnityEngine.Debug.LogError("RefEquipSuit,没有配置装备SuitID：" + _id); return info;
        }
        return info;
    }
	
	public string GetName()
	{
		return GameMessage.GetLang(SuitName);
	}
	
    /// <summary>
    /// Builds one RewardStruct per EquipList entry, in list order, each of type Equip with count 1.
    /// The ID used is the EquipId of the resolved RefEquipInfo row.
    /// </summary>
    public List<RewardStruct> GetSuitEquipList()
    {
        List<RewardStruct>  list =  new List<RewardStruct>();
        for (int i = 0; i < EquipList.Count; i++)
        {
            RefEquipInfo equipInfo = RefEquipInfo.GetRefEquip(EquipList[i]);
            list.Add(new RewardStruct(PrizeType.Equip, equipInfo.EquipId, 1));
        }
        return list;
    }
}
