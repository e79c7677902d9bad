/*
 * Reads one monster drop row with two groups of columns, one for blood pickups and one for energy
 * pickups. Each group holds HP percentages, types, heal or recovery amounts and counts, and each
 * column is parsed into its own list. GetRef looks the row up by DropId in the shared table.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

public class RefMonsterDrop : RefBase
{
    public int DropId;
    public List<int> GiveBloodHpPer;
    public List<BloodType> BloodType;
    public List<int> BloodHealNum;
    public List<int> BloodNum;
    public List<int> GiveEnergyHpPer;
    public List<EnergyType> EnergyType;
    public List<int> EnergyRecoveryNum;
    public List<int> EnergyNum;

    public override string GetFirstKeyName() { return "DropId"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);

        this.DropId = this.GetInt("DropId");
        this.GiveBloodHpPer = this.GetList<int>("GiveBloodHpPer", typeof(Int32));
        // GetList is given the enum type, so the BloodType and EnergyType columns become typed
        // enum lists rather than ints.
        this.BloodType = this.GetList<BloodType>("BloodType", typeof(BloodType));
        this.BloodHealNum = this.GetList<int>("BloodHealNum", typeof(Int32));
        this.BloodNum = this.GetList<int>("BloodNum", typeof(Int32));
        this.GiveEnergyHpPer = this.GetList<int>("GiveEnergyHpPer", typeof(Int32));
        this.EnergyType = this.GetList<EnergyType>("EnergyType", typeof(EnergyType));
        this.EnergyRecoveryNum = this.GetList<int>("EnergyRecoveryNum", typeof(Int32));
        this.EnergyNum = this.GetList<int>("EnergyNum", typeof(Int32));
    }

    public static RefMonsterDrop GetRef(int _id)
    {
        RefMonsterDrop refCard = null;
        // On a hit the row is returned at once. On a miss the code falls through, logs the id and
        // returns refCard, which is still null.
        if (RefDataMgr.Instance.monsterdrop.TryGetValue(_id, out refCard))
        {
            return refCard;
        }

        Debug.LogError(string.Format("refcard doesn't exist key : {0}", _id));

        return refCard;
    }
}
