/*
 * Holds one row of the monster drop table, keyed by DropId, with its blood and energy settings
 * read as one list per column. LoadByLine calls the base first and then fills each field from the
 * row's columns by name. GetRef returns a row by id from the static monsterdrop dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefMonsterDrop : RefBase
{
    public int DropId;          //掉落表ID
    /// <summary>
    /// Each of these lists is parsed from its own column, so nothing here keeps the blood lists, or
    /// the energy lists, the same length.
    /// </summary>
    public List<int> GiveBloodHpPer;//给血怪血量
    public List<BloodType> BloodType;   //给血类型
    public List<int> BloodHealNum;  //恢复血量 百分比
    public List<int> BloodNum;  //血量数值
    public List<int> GiveEnergyHpPer;//给能量怪血量
    public List<EnergyType> EnergyType; //给能量类型
    public List<int> EnergyRecoveryNum;//恢复能量 百分比
    public List<int> EnergyNum; //能量数值

    public static Dictionary<int, RefMonsterDrop> monsterdrop = new Dictionary<int, RefMonsterDrop>();
    public override string GetFirstKeyName()
    {
        return "DropId";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        DropId = GetInt("DropId");
        GiveBloodHpPer = GetList<int>("GiveBloodHpPer", typeof(int));
        BloodType = GetList<BloodType>("BloodType", typeof(BloodType));
        BloodHealNum = GetList<int>("BloodHealNum", typeof(int));
        BloodNum = GetList<int>("BloodNum", typeof(int));
        GiveEnergyHpPer = GetList<int>("GiveEnergyHpPer", typeof(int));
        EnergyType = GetList<EnergyType>("EnergyType", typeof(EnergyType));
        EnergyRecoveryNum = GetList<int>("EnergyRecoveryNum", typeof(int));
        EnergyNum = GetList<int>("EnergyNum", typeof(int));
    }

    public static RefMonsterDrop GetRef(int _id)
    {
        RefMonsterDrop _ref = null;
        // On a missing id the error is logged and null is returned, since TryGetValue leaves _ref
        // at its default.
        if (monsterdrop.TryGetValue(_id, out _ref))
            return _ref;
        Debug.LogError(string.Format("refcard doesn't exist key : {0}", _id));
        return _ref;
    }
}
