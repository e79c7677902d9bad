/*
 * Groups equipment into suits, each with a name, a member list and a description. GetRefEquipSuit
 * looks a suit up in the static equipsuits map. GetSuitEquipList turns the suit's members into
 * reward entries through RefEquipInfo.
 */
using System.Collections.Generic;

public class RefEquipSuit : RefBase
{
    public static Dictionary<int, RefEquipSuit> equipsuits = new Dictionary<int, RefEquipSuit>();

    /// <summary> 套装ID </summary>
    public int SuitID;
    /// <summary> 套装名称 </summary>
    public string SuitName;
    /// <summary> 套装对应装备 </summary>
    public List<int> EquipList;
    /// <summary> 描述 </summary>
    public string Description;


    public override string GetFirstKeyName()
    {
        return "SuitID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine( _value , _line );
        this.SuitID      = GetInt( "SuitID" );
        this.SuitName    = GetString( "SuitName" );
        this.EquipList   = GetList<int>( "EquipList" , typeof( int ) );
        this.Description = GetString( "Description" );

    }

    public static RefEquipSuit GetRefEquipSuit( int _id )
    {
        RefEquipSuit _equipsuitinfo = null;
        // An unknown SuitID logs an error and returns null.
        if( !equipsuits.TryGetValue( _id , out _equipsuitinfo ) )
        {
            UnityEngine.Debug.LogError( "RefEquipSuit,没有配置装备SuitID：" + _id );
        }
        return _equipsuitinfo;
    }

    public string GetName()
    {
        return RefLanguage.GetLang(SuitName);
    }
    public List<RewardStruct> GetSuitEquipList()
    {
        // Builds one Equip reward of count 1 per member ID, in list order. Every ID must exist in
        // RefEquipInfo, because a null from GetRefEquip makes the EquipId read throw.
        List<RewardStruct> suitequips = new List<RewardStruct>();
        for (int i = 0; i < EquipList.Count;i++)
        {
            RefEquipInfo refequipinfo = RefEquipInfo.GetRefEquip(EquipList[i]);
            suitequips.Add(new RewardStruct(PrizeType.Equip,refequipinfo.EquipId,1));
        }
        return suitequips;
    }
}
