/*
 * Caches guild building state and donation counts for the client and sends the related requests.
 * Init registers four reply handlers and Clear unregisters the same four. Building-info and
 * donation-count replies are merged into buildingList and donateTimesList; the Refresh methods
 * update the entry of the same building type or append one. Lookups scan these lists linearly and
 * return null when the type is absent. The welfare reply opens a reward window built from the
 * welfare building's level data.
 */
using System;
using System.Collections.Generic;

using RenreVio;
using c2g;
using core;

//tool struct
public struct HireRewardInfo
{
    /// <summary>
    /// Built from a commission record: playerName becomes friendName and price becomes rewardNum.
    /// </summary>
    public int id;
    public string friendName;
    public int rewardNum;

    public HireRewardInfo(core.CommissionInfo.data info)
    {
        id = info.id;
        friendName = info.playerName;
        rewardNum = info.price;
    }
}

public class GuildDonateMgr : Singleton<GuildDonateMgr>
{
    //qurey building info
    public List<GuildBuildingInfo> buildingList = new List<GuildBuildingInfo>();

    public List<BuildingDonateTimes> donateTimesList = new List<BuildingDonateTimes>();
    #region event
    public void Init()
    {
       Singleton<ProtolHandler>.Instance.RegisterHandler(18, 0, S1200_GuildBuildingInfo, true);
       Singleton<ProtolHandler>.Instance.RegisterHandler(18, 1, S1201_GuildBuildingDonate, true);
       Singleton<ProtolHandler>.Instance.RegisterHandler(18, 2, S1202_GuildBuildingDonateTimes, true);
       Singleton<ProtolHandler>.Instance.RegisterHandler(18, 3, S1202_GuildBuildingReceiveWelfare, true);
        
    }

    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 0, S1200_GuildBuildingInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 1, S1201_GuildBuildingDonate);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 2, S1202_GuildBuildingDonateTimes);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 3, S1202_GuildBuildingReceiveWelfare);
    }

    /// <summary>
    /// Updates the entry whose current level record has the same building type, or appends a new
    /// one. SetData then re-resolves the level record, so a level change replaces buildingLevel in
    /// place.
    /// </summary>
    private void RefreshBuildingInfo(core.GuildBuildingInfo.data _data)
    {
        GuildBuildingInfo _find = null;
        for (int i = 0;i< buildingList.Count; i++)
        {
            if (buildingList[i].buildingLevel.Type == (GuildBuildingType)_data.buildingType)
            {
                _find = buildingList[i];
                break;
            }
        }

        if (_find == null)
        {
            _find = new GuildBuildingInfo();
            buildingList.Add(_find);
        }
        _find.SetData(_data);
    }

    public GuildBuildingInfo GetBuildingInfo(GuildBuildingType _type)
    {
        for(int i = 0;i < buildingList.Count;i++)
        {
            if(buildingList[i].buildingLevel.Type == _type)
            {
                return buildingList[i];
            }
        }

        return null;
    }

    private void RefreshDonateTimes(core.GuildBuildingDonateTimes.data _data)
    {
        BuildingDonateTimes _find_test = null;
        for (int i = 0; i < donateTimesList.Count; i++)
        {
            // Converts the stored enum back to int to compare it with the raw type from the
            // packet.
            if (Convert.ToInt32(donateTimesList[i].buildingType) == _data.buildingType)
            {
                _find_test = donateTimesList[i];
                break;
            }
        }

        if (_find_test == null)
        {
            _find_test = new BuildingDonateTimes();
            donateTimesList.Add(_find_test);
        }
        _find_test.SetData(_data);
    }

    public BuildingDonateTimes GetDonateTimes(GuildBuildingType _type)
    {
        for (int i = 0; i < donateTimesList.Count; i++)
        {
            if (donateTimesList[i].buildingType == _type)
            {
                return donateTimesList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the copy-school level record, or null when that building is not cached or GuildMgr's
    /// guildInfo.sid is 0.
    /// </summary>
    public RefGuildBuildingLevel GetPVEAdditionSkillID()
    {
        GuildBuildingInfo _find = GetBuildingInfo(GuildBuildingType.GBType_CopySchool);
        if (_find == null || Singleton<GuildMgr>.Instance.guildInfo.sid == 0)
        {
            return null;
        }

        return _find.buildingLevel;
    }

    /// <summary>
    /// Follows the same rule as GetPVEAdditionSkillID, for the arena-school building.
    /// </summary>
    public RefGuildBuildingLevel GetPVPAdditionSkillID()
    {

        GuildBuildingInfo _find = GetBuildingInfo(GuildBuildingType.GBType_ArenaSchool);
        if (_find == null || Singleton<GuildMgr>.Instance.guildInfo.sid == 0)
        {
            return null;
        }

        return _find.buildingLevel;
    }
#endregion


#region 回包

    private void S1200_GuildBuildingInfo(NetworkPacket _msg)
    {
        c2g.S_GuildBuildingInfo.data _data = _msg.GetPacketData<c2g.S_GuildBuildingInfo.data>();
        // A failed result leaves the cache unchanged. Otherwise each returned record is merged by
        // building type.
        if (_data.result != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            return;
        }
        
        for (int i =0;i< _data.infos.Count;i++)
        {
            RefreshBuildingInfo(_data.infos[i]);
        }
    }

    private void S1201_GuildBuildingDonate(NetworkPacket _msg)
    {
        c2g.S_GuildBuilding_Donate.data _data = _msg.GetPacketData<c2g.S_GuildBuilding_Donate.data>();
    }

    private void S1202_GuildBuildingDonateTimes(NetworkPacket _msg)
    {
        c2g.S_GuildBuilding_DonateTimes.data _data = _msg.GetPacketData<c2g.S_GuildBuilding_DonateTimes.data>();

        // Donation counts have no result check, and every record is merged.
        for (int i = 0; i < _data.times.Count; i++)
        {
            RefreshDonateTimes(_data.times[i]);
        }
    }

    private void S1202_GuildBuildingReceiveWelfare(NetworkPacket _msg)
    {
        c2g.S_GuildBuilding_ReceiveWelfare.data _data = _msg.GetPacketData<c2g.S_GuildBuilding_ReceiveWelfare.data>();
        if (_data.result != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            return;
        }
        GuildBuildingInfo info = GetBuildingInfo(GuildBuildingType.GBType_WelfareHouse);
        RefGuildBuildingLevel level = info.buildingLevel;
        // A RewardID of 0 logs an error and shows no window.
        if (level.RewardID == 0)
        {
            UnityEngine.Debug.LogError("福利堂奖励ID没有配置呀,  死alex : 在guildbuildinglevel表里面");
            return;
        }
        List<RewardStruct> reList = RefReward.GetRewardList(level.RewardID);

        // Opens the window before filling its instance with the reward list.
        BaseWindowWrapper<GetRewardWindow>.Open();
        BaseWindowWrapper<GetRewardWindow>.instance.SetData(reList);
    }
      
#endregion

#region 发包

    public void Send_QueryBuldingInfo()
    {
        Launch.session.Send(make_C1200_GuildBuildingInfo.Make());
    }

    public void Send_BuildingDonate(GuildBuildingType _type, PrizeType _itemType, List<core.UniformItem.data>  _itemList)
    {
        // Sends the building and item enums as their integer values.
        Launch.session.Send(make_C1201_GuildBuilding_Donate.Make(Convert.ToInt32(_type),Convert.ToInt32(_itemType),_itemList));

    }

    public void Send_QueryDonateTimes()
    {
        Launch.session.Send(make_C1202_GuildBuilding_DonateTimes.Make());

    }

    public void Send_ReceiveWelfare()
    {
        Launch.session.Send(make_C1203_GuildBuilding_ReceiveWelfare.Make());
    }

    #endregion




}
