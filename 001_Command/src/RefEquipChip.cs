/*
 * Holds one row of the equipment chip table, keyed by the integer ID column. GetRef reads the row
 * from the shared RefDataMgr table. GetName and GetDescription turn the stored text keys into
 * localized text.
 */
using System.Collections.Generic;

public class RefEquipChip : RefBase
{
    public int ID;
	public string Name;
	public string Icon;
	public int Quality;
	public int EquipID;
	public int ChipCount;
	public int CostGold;
	public int SoulStone;
	public string Description;

    public override string GetFirstKeyName()
    {
        // This column name matches the column that LoadByLine reads into ID.
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        // The base loader runs before any Get call reads a column by name.
        base.LoadByLine(_value, _line);
        
        ID = GetInt("ID");
		Name = GetString("Name");
		Icon = GetString("Icon");
		Quality = GetInt("Quality");
		EquipID = GetInt("EquipID");
		ChipCount = GetInt("ChipCount");
		CostGold = GetInt("CostGold");
		SoulStone = GetInt("SoulStone");
		Description = GetString("Description");
    }

    public static RefEquipChip GetRef(int _id)
    {
        RefEquipChip data = null;
        // On a miss, TryGetValue leaves data null, so the error is logged and null is returned;
        // callers must check for it.
        Singleton<RefDataMgr>.Instance.equipChip.TryGetValue(_id, out data);
        if (data == null)
        {
            UnityEngine.Debug.LogError("error RefEquipChip key:" + _id);
        }
        return data;
    }
    
    public string GetName()
    {
		return GameMessage.GetLang(Name);
    }

    public string GetDescription()
    {
        // The localized description is used as a format template with ChipCount as {0}. For
        // example, the template "Collect {0}" with ChipCount 30 gives "Collect 30".
        return string.Format(GameMessage.GetLang(Description), ChipCount);
    }
}
