/*
 * Keeps the player's settings state in step with the server. Init subscribes the reply handlers
 * and Release removes the same set, so the two lists must change together. Send methods push
 * requests through Launch.session. Replies land in the On* handlers, which copy counters, icon
 * lists and per-key client data into fields. Client data for each eGameSetting key is kept as
 * strings in clientSettingDict and applied through UpdateSettingEvent, which also drives the
 * quality event, the storyline data and the entry-timestamp check. A key that the server returns
 * empty is seeded with a default through SendUpdateClientData.
 */
using UnityEngine;
using c2g;
using System;
using System.Collections.Generic;

public class GameSettingMgr : Singleton<GameSettingMgr>
{
    /// <summary>
    /// Keys for stored client data. eGS_Cnt is the exclusive upper bound the range checks use, so
    /// any value from 0 to 7 passes them, while only the three named keys get special handling in
    /// UpdateSettingEvent.
    /// </summary>
    public enum eGameSetting
    {
        eGS_quality = 0,
        eGS_storyData = 1,
        eGS_enterTime = 2,
        eGS_Cnt = 8,
    };

    /// <summary>
    /// Holds the latest string value per key and is written only by UpdateSettingEvent. A key is
    /// absent until the server has sent or confirmed a value for it.
    /// </summary>
    Dictionary<eGameSetting, string> clientSettingDict = new Dictionary<eGameSetting, string>();

    /// <summary>
    /// Icon records, replaced wholesale by OnPlayerIconList and appended to by OnAddPlayerIcon.
    /// </summary>
    List<core.PlayerIcon.data> iconList = new List<core.PlayerIcon.data>();
 
    public void Init()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(11, 2, OnChangePlayerIcon, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(11, 3, OnChangePlayerName, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(11, 15, OnSettingList, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 40, OnClientData, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 41, OnUpdateClientData, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(11, 4, OnPlayerIconList, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(11, 5, OnAddPlayerIcon, true);

        Singleton<ProtolHandler>.Instance.RegisterHandler(11, 6, OnBuyGridLimit, true);
    }

    public void Release()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(11, 2, OnChangePlayerIcon);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(11, 3, OnChangePlayerName);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(11, 15, OnSettingList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 40, OnClientData);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 41, OnUpdateClientData);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(11, 4, OnPlayerIconList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(11, 5, OnAddPlayerIcon);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(11, 6, OnBuyGridLimit);
    }

    /// <summary>
    /// Builds a new list of the rid of every icon whose type equals _type, in stored order. Returns
    /// an empty list when none match.
    /// </summary>
    public List<int> GetHeaderIconList(byte _type)
    {
        List<int> newList = new List<int>();
        foreach(core.PlayerIcon.data item in iconList)
        {
            if (item.type == _type)
            {
                newList.Add(item.rid);
            }
        }
        return newList;
    }

    /// <summary>
    /// Raised from UpdateSettingEvent when a quality value from 0 to 5 arrives. With no subscriber
    /// the value is still stored but nothing is raised.
    /// </summary>
    public System.Action<QualitySetting.QualityLevel> qualityLevelEvent;
    /// <summary>
    /// Before any quality value is stored, picks a default from the hardware check: Simple when
    /// IsHighHardware is true, otherwise Fast. Once a value is stored, the string is parsed and
    /// cast, so a non-integer value makes int.Parse throw.
    /// </summary>
    public QualitySetting.QualityLevel GetQualityValue()
    {
        if (false == clientSettingDict.ContainsKey(eGameSetting.eGS_quality))
        {
            if (Singleton<QualitySetting>.Instance.IsHighHardware())
            {
                return QualitySetting.QualityLevel.Simple;
            }
            else
            {
                return QualitySetting.QualityLevel.Fast;
            }
        }

        return ((QualitySetting.QualityLevel)int.Parse(clientSettingDict[eGameSetting.eGS_quality]));
    }

    /// <summary>
    /// Set from setting entries of type 3 (card) and type 4 (equip). extend gives the limit and
    /// value gives the count already bought.
    /// </summary>
    public int hasBuyCardLimitNum = 0;
    public int hasBuyEquipLimitNum = 0;
    public int limitCardNum = 0;
    public int limitEquipNum = 0;

    /// <summary>
    /// Set from setting entries of type 1 and type 2 respectively, with value copied as is.
    /// </summary>
    public int changeIconNum = 0;
    public int changeNameNum = 0;
    /// <summary>
    /// Written only when an update reply confirms the enter-time key, and compared against later
    /// client-data replies.
    /// </summary>
    public string enterTimestamp = string.Empty;

    //-------------------------------------------------------------------模块 协议-------------------------------------------------------
    public void SendChangePlayerIcon(int _refCardId)
    {
        Launch.session.Send(make_C0b02_ChangePlayerIcon.Make(_refCardId));  
    }

    public void SendChangePlayerName(string _newName)
    {
        Launch.session.Send(make_C0b03_RenamePlayer.Make(_newName));
    }

    public void SendRequestClientData(eGameSetting _eGs)
    {
        // Rejects keys outside [eGS_quality, eGS_Cnt), logging and sending nothing.
        if (_eGs < eGameSetting.eGS_quality || _eGs >= eGameSetting.eGS_Cnt)
        {
            Debug.Log("GameSettingMgr -> SendRequestClientData err");
            return;
        }

        Launch.session.Send(make_C0228_ClientData.Make(0, (int)_eGs));
    }

    public void SendUpdateClientData(eGameSetting _eGS, string _value)
    {
        if (_eGS < eGameSetting.eGS_quality || _eGS >= eGameSetting.eGS_Cnt)
        {
            Debug.Log("GameSettingMgr -> SendUpdateClientData err");
            return;
        }

        Launch.session.Send(make_C0229_UpdateClientData.Make(0, (int)_eGS, _value));
    }

    //-------------------------------------------------------------------模块 回包-------------------------------------------------------
    void OnChangePlayerIcon(RenreVio.NetworkPacket _packet)
    {
        c2g.S_ChangePlayerIcon.data _val = _packet.GetPacketData<c2g.S_ChangePlayerIcon.data>();

        // A non-zero result is dropped silently, and the counter is only taken from a type 1
        // setting.
        if ((int)_val.ret != 0)
            return;

        if (_val.newSetting.type != 1)
        {
            Debug.Log("GameSettingMgr -> OnChangePlayerIcon sync data err");
            return;
        }

        changeIconNum = _val.newSetting.value;
    }

    void OnChangePlayerName(RenreVio.NetworkPacket _packet)
    {
        c2g.S_RenamePlayer.data _val = _packet.GetPacketData<c2g.S_RenamePlayer.data>();
        // On failure only the name-exists result shows a notice. Other failures return without
        // feedback.
        if ((int)_val.ret != 0)
        {
            if (_val.ret == core.ProtoEnum.SettingResult.ERR_NAME_EXIST)
                GameMessage.ShowSystemNotice(GameMessage.GetLang("NAME_EXISTS"), MessageWindowType.FlyUp);
            return;
        }

        if (_val.newSetting.type != 2)
        {
            Debug.Log("GameSettingMgr -> OnChangePlayerName sync data err");
            return;
        }

        if ((int)_val.ret == 0)
        {
            changeNameNum = _val.newSetting.value;
        }
        else
            GameMessage.ShowSystemNotice(GameMessage.GetLang("ERR_UNKNWON"), MessageWindowType.FlyUp);
    }

    void OnBuyGridLimit(RenreVio.NetworkPacket _packet)
    {
        c2g.S_BuyGridLimit.data _val = _packet.GetPacketData<c2g.S_BuyGridLimit.data>();
        if ((int)_val.ret != 0)
            return;

        // Type 3 updates the card pair and type 4 updates the equip pair. Any other type leaves
        // all fields unchanged.
        if (_val.newSetting.type == 3)
        {
            limitCardNum = _val.newSetting.extend;
            hasBuyCardLimitNum = _val.newSetting.value;
        }
        if (_val.newSetting.type == 4)
        {
            limitEquipNum = _val.newSetting.extend;
            hasBuyEquipLimitNum = _val.newSetting.value;
        }
    }

    void OnSettingList(RenreVio.NetworkPacket _packet)
    {
        c2g.S_SettingList.data _val = _packet.GetPacketData<c2g.S_SettingList.data>();
        // Applies every entry in order, so a later entry of the same type overwrites an earlier
        // one. An empty list changes nothing.
        for (int i = 0; i < _val.lst.Count; ++i)
        {
            if (_val.lst[i].type == 1)
            {
                changeIconNum = _val.lst[i].value;
            }
            if (_val.lst[i].type == 2)
            {
                changeNameNum = _val.lst[i].value;
            }
            if (_val.lst[i].type == 3)
            {
                limitCardNum = _val.lst[i].extend;
                hasBuyCardLimitNum = _val.lst[i].value;
            }
            if (_val.lst[i].type == 4)
            {
                limitEquipNum = _val.lst[i].extend;
                hasBuyEquipLimitNum = _val.lst[i].value;
            }
        }
    }

    void OnClientData(RenreVio.NetworkPacket _packet)
    {
        c2g.S_ClientData.data _val = _packet.GetPacketData<c2g.S_ClientData.data>();
        // A non-empty value is applied with _force false, which for the enter-time key means a
        // comparison rather than a store.
        if (false == string.IsNullOrEmpty(_val.value))
            UpdateSettingEvent((eGameSetting)_val.idx, _val.value, false);
        else // 第一次没有数据
        {
            // Seeds the missing key. Quality gets the current QualitySetting level as an integer
            // string, story data gets "0", and enter time gets DateTime.Now.ToFileTime(), a count
            // of 100-nanosecond intervals. Other keys are left empty.
            if (_val.idx == (int)eGameSetting.eGS_quality)
                SendUpdateClientData(eGameSetting.eGS_quality, ((int)Singleton<QualitySetting>.Instance.GetQualityLevel()).ToString());
            else if (_val.idx == (int)eGameSetting.eGS_storyData)
            {
                SendUpdateClientData(eGameSetting.eGS_storyData, "0");
            }

            else if(_val.idx == (int)eGameSetting.eGS_enterTime)          //modify_1907 记录玩家进入的时间戳
            {
                SendUpdateClientData(eGameSetting.eGS_enterTime, DateTime.Now.ToFileTime().ToString());
            }
        }
    }

    void OnUpdateClientData(RenreVio.NetworkPacket _packet)
    {
        c2g.S_UpdateClientData.data _val = _packet.GetPacketData<c2g.S_UpdateClientData.data>();
        // An unsuccessful update leaves local state as it was. A successful one is applied with
        // _force true.
        if (!_val.success)
            return;

        UpdateSettingEvent((eGameSetting)_val.idx, _val.value, true);
    }

    void OnPlayerIconList(RenreVio.NetworkPacket _packet)
    {
        c2g.S_PlayerIconList.data _val = _packet.GetPacketData<c2g.S_PlayerIconList.data>();
        // Keeps the packet's list itself rather than copying its items.
        iconList = _val.pilst;
    }

    void OnAddPlayerIcon(RenreVio.NetworkPacket _packet)
    {
        c2g.S_AddPlayerIcon.data _val = _packet.GetPacketData<c2g.S_AddPlayerIcon.data>();
        iconList.Add(_val.picon);
    }

    //-------------------------------------------------------------------内部调用-------------------------------------------------------

    void UpdateSettingEvent(eGameSetting _eGS, string _value, bool _force)
    {
        // Uses the same key range check as the send methods. The value goes into clientSettingDict
        // before the switch, so even a quality value later skipped for range stays stored.
        if (_eGS < eGameSetting.eGS_quality || _eGS >= eGameSetting.eGS_Cnt)
        {
            Debug.Log("GameSettingMgr -> UpdateSettingEvent err");
            return;
        }

        clientSettingDict[_eGS] = _value;
        switch (_eGS)
        {
            case eGameSetting.eGS_storyData:
                // int.Parse throws if the story value is not an integer string.
                Singleton<StorylineMgr>.Instance.SetStoryData(int.Parse(_value));
                break;
            case eGameSetting.eGS_quality:
                {
                    if (qualityLevelEvent != null)
                    {
                        // Only levels 0 to 5 are passed on. For example, "7" is stored but the
                        // event is skipped.
                        if (int.Parse(clientSettingDict[eGameSetting.eGS_quality]) < 0 || int.Parse(clientSettingDict[eGameSetting.eGS_quality]) > 5)
                            break;

                        qualityLevelEvent((QualitySetting.QualityLevel)(int.Parse(_value)));
                    }
                }
                break;
            case eGameSetting.eGS_enterTime:
                {
                    // A confirmed update records the timestamp. A plain data reply whose value
                    // differs from it opens the prompt when VersionMgr's useTimestampCheck is on,
                    // with ReConnectTimer.EndRetry as its callback. Since enterTimestamp starts
                    // empty, any non-empty value read before an update is confirmed counts as
                    // different.
                    if (_force)
                        enterTimestamp = _value;
                    else    //modify_1907 客户端弹框提示
                    {
                        if (!enterTimestamp.Equals(_value) && Singleton<VersionMgr>.Instance.useTimestampCheck)
                        {
                            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("NOUSER"), Singleton<ReConnectTimer>.Instance.EndRetry, null);
                        }
                    }
                }
                break;

            default:
                break;
        }
    }
  
}
