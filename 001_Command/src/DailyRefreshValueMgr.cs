/*
 * Keeps the client's copy of per-day counters and of timed currency-recovery state, both filled
 * from server packets. Init registers four handlers and Clear removes the same four. Both counter
 * handlers funnel into RefreshDailyValue, which stores each value by DailyRefresh_ValueType,
 * broadcasts DailyRefreshValueChanged when the value differs, and copies buy counts into the
 * matching recovery record. The recovery handler routes each entry by MoneyRefreshType into one of
 * four SpecialMoneyRefreshInfo objects, which turn server second counts into local deadlines and
 * build tooltip text from them.
 */
using System;
using System.Collections.Generic;
using RenreVio;
using c2g;

public class DailyRefreshValueMgr : Singleton<DailyRefreshValueMgr>
{
    public SpecialMoneyRefreshInfo powerRecoverRefreshInfo = new SpecialMoneyRefreshInfo();
    public SpecialMoneyRefreshInfo tokenRecoverRefreshInfo = new SpecialMoneyRefreshInfo();
    public SpecialMoneyRefreshInfo skillPointRecoverRefreshInfo = new SpecialMoneyRefreshInfo();
    public SpecialMoneyRefreshInfo tdActivityRefreshInfo = new SpecialMoneyRefreshInfo();
    /// <summary>
    /// Loaded lazily from the MaxSkillPointValue factor on first read. 0 doubles as the
    /// not-yet-loaded mark, so a configured value of 0 is read again on every access.
    /// </summary>
    public int Max_Skill_Point
    {
        get
        {
            if (max_Skill_Point == 0)
            {
                max_Skill_Point = RefFactor.GetRefFactor("MaxSkillPointValue").Value;
            }

            return max_Skill_Point;
        }
    }
    private int max_Skill_Point = 0;
    private Dictionary<DailyRefresh_ValueType, int> dailyRefreshValueTable = new Dictionary<DailyRefresh_ValueType, int>();

    public void Init()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(4, 18, OnQuerySpecialMoneyRefreshInfo, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(4, 32, OnUpdateDailyEvolStone, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(4, 1, S_AllRefreshDailyValue, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(4, 2, S_RefreshDailyValue, true);
    }

    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(4, 18, OnQuerySpecialMoneyRefreshInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(4, 32, OnUpdateDailyEvolStone);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(4, 1, S_AllRefreshDailyValue);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(4, 2, S_RefreshDailyValue);
    }

    /// <summary>
    /// A type never reported yields 0, the same as a stored 0, so callers cannot tell the two
    /// apart.
    /// </summary>
    public int GetDailyRefreshValue(DailyRefresh_ValueType _valuleType)
    {
        var value = 0;

        if (dailyRefreshValueTable.TryGetValue(_valuleType, out value))
        {
            return value;
        }
        return 0;
    }

    public bool CheckElementChallengeValue(DailyRefresh_ValueType _valuleType)
    {
        if (_valuleType == DailyRefresh_ValueType.ElementLevelCount_Earth
            || _valuleType == DailyRefresh_ValueType.ElementLevelCount_Water
            || _valuleType == DailyRefresh_ValueType.ElementLevelCount_Fire
            || _valuleType == DailyRefresh_ValueType.ElementLevelCount_Wind)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Shared by both counter handlers. _idxFromZero turns a zero-based list position into the enum
    /// value: position 0 of the bulk packet becomes type 1, while single updates already carry the
    /// enum value.
    /// </summary>
    void RefreshDailyValue(int _index, int _value, bool _idxFromZero = false)
    {
        DailyRefresh_ValueType valueType = (DailyRefresh_ValueType)(_idxFromZero ? (_index + 1) : _index);  
        // Read before overwriting so the change check compares against the previous value. A type
        // seen for the first time counts as 0, so a first report of 0 sends no message.
        int oldValue = GetDailyRefreshValue(valueType);
        dailyRefreshValueTable[valueType] = _value;
        if (oldValue != _value)
        {
            WinMsg.SendMsg(WinMsgType.DailyRefreshValueChanged, valueType, _value);
        }
        // Buy counts are copied into the recovery records on every report, changed or not, so
        // their tooltips show the current count.
        switch (valueType)
        {
            case DailyRefresh_ValueType.Buy_Power_Times:
                powerRecoverRefreshInfo.buyTimes = _value;
                break;
            case DailyRefresh_ValueType.Buy_TdActivity_Times:
                tdActivityRefreshInfo.buyTimes = _value;
                break;
        }
    }

    /// <summary>
    /// Entries of any other type are ignored. Activity entries go to the power record.
    /// </summary>
    void OnQuerySpecialMoneyRefreshInfo(NetworkPacket _msg)
    {
        c2g.S_QuerySpecialMoneyRefreshInfo.data recvData = _msg.GetPacketData<c2g.S_QuerySpecialMoneyRefreshInfo.data>();


        for (int i = 0; i != recvData.list.Count; ++i)
        {
            core.SpecialMoneyRefreshInfo.data itemData = recvData.list[i];
            switch (itemData.type)
            {
                case core.ProtoEnum.MoneyRefreshType.MoneyRefreshType_Activity:
                    powerRecoverRefreshInfo.SetData(itemData);
                    break;
                case core.ProtoEnum.MoneyRefreshType.MoneyRefreshType_Tokens:
                    tokenRecoverRefreshInfo.SetData(itemData);
                    break;
                case core.ProtoEnum.MoneyRefreshType.MoneyRefreshType_SkillPoint:
                    skillPointRecoverRefreshInfo.SetData(itemData);
                    break;
                case core.ProtoEnum.MoneyRefreshType.MoneyRefreshType_TDActivity:
                    tdActivityRefreshInfo.SetData(itemData);
                    break;
            }
        }
    }

    void OnUpdateDailyEvolStone(NetworkPacket _msg)
    {
    }

    void S_RefreshDailyValue(NetworkPacket _msg)
    {
        c2g.S_RefreshDailyValue.data recvData = _msg.GetPacketData<c2g.S_RefreshDailyValue.data>();
        RefreshDailyValue(recvData.index, recvData.value);
    }

    /// <summary>
    /// Every list position is applied in order. Types beyond the list's length keep their previous
    /// table value.
    /// </summary>
    void S_AllRefreshDailyValue(NetworkPacket _msg)
    {
        c2g.S_AllRefreshDailyValue.data recvData = _msg.GetPacketData<c2g.S_AllRefreshDailyValue.data>();
        for (int i = 0; i < recvData.values.Count; i++)
        {
            RefreshDailyValue(i, recvData.values[i], true);
        }
    }

    public void Send_QuerySpecialMoneyRefreshInfo(core.ProtoEnum.MoneyRefreshType _refreshType)
    {
        Launch.session.Send(make_C0412_QuerySpecialMoneyRefreshInfo.Make(_refreshType));
    }

    public void SendQueryEvoleStone()
    {
        Launch.session.Send(make_C0420_QueryDailyEvolveStoneInfo.Make());
    }

    public void Send_C0401_AllRefreshDailyValue()
    {
        Launch.session.Send(make_C0401_AllRefreshDailyValue.Make());
    }
}

public class SpecialMoneyRefreshInfo
{
    public core.ProtoEnum.MoneyRefreshType type;
    public int buyTimes;
    public DateTime nextRefreshTimeRemain;
    public DateTime fullActivityRemainTime;
    public int refreshInternalSec;
    public SpecialMoneyRefreshInfo()
    {

    }

    /// <summary>
    /// Converts the server's relative second counts into absolute local deadlines at the moment of
    /// receipt. For example, 90 seconds received at time T gives a deadline of T+90s, and at T+30s
    /// the tooltip then shows 60 seconds remaining.
    /// </summary>
    public void SetData(core.SpecialMoneyRefreshInfo.data _data)
    {
        type = _data.type;
        buyTimes = _data.buyTimes;
        nextRefreshTimeRemain = DateTime.Now.AddSeconds(_data.nextRefeshTimeRemainSec);
        fullActivityRemainTime = DateTime.Now.AddSeconds(_data.fullActivityRemainTimeSec);
        refreshInternalSec = _data.refreshInternalSec;
    }

    /// <summary>
    /// Builds four lines: a buy count against its cap, time to the next point, time until full, and
    /// the per-point interval. The cap comes from the VIP data for Activity and from GeneralDefine
    /// for TDActivity. Types without a case, such as SkillPoint, leave the first line unset.
    /// </summary>
    public string GetRecoverTips()
    {
        RefVIP refVip = Singleton<PlayerInforMgr>.Instance.GetVipInfo();
        int maxTimes = 0;
        string[] content = new string[4];

        switch (type)
        {
            case core.ProtoEnum.MoneyRefreshType.MoneyRefreshType_Activity:
                maxTimes = refVip.DailyFrequencyBuyEnergy;
                content[0] = string.Format(GameMessage.GetLang("BuyPhysicalNum"), buyTimes, maxTimes);
                break;
            case core.ProtoEnum.MoneyRefreshType.MoneyRefreshType_Tokens:
                content[0] = string.Format(GameMessage.GetLang("BuyFightTokenNum"), buyTimes, maxTimes);
                break;
            case core.ProtoEnum.MoneyRefreshType.MoneyRefreshType_TDActivity:
                maxTimes = Singleton<GeneralDefine>.Instance.TD_MAX_Buy_TDActivity;
                content[0] = string.Format(GameMessage.GetLang("BuyTDActivityNum"), buyTimes, maxTimes);
                break;
        }

        // Remaining time is measured from now to the stored deadline, which is why SetData keeps
        // DateTime values rather than raw seconds.
        string time = TimeUtil.SecondsToTime_Twe(nextRefreshTimeRemain.Subtract(DateTime.Now).TotalSeconds);

        content[1] = string.Format(GameMessage.GetLang("NewPointRecoverTime"), time);

        time = TimeUtil.SecondsToTime_Twe(fullActivityRemainTime.Subtract(DateTime.Now).TotalSeconds);

        content[2] = string.Format(GameMessage.GetLang("TotalRevocerTime"), time);

        time = TimeUtil.SecondsToTime_One(refreshInternalSec);

        content[3] = string.Format(GameMessage.GetLang("EveryPointRecoverTime"), time);

        return UnityEngine.UnityEngineExtends.ListToString(content[0], content[1], content[2], content[3]);
    }
}
