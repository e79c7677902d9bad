// Requests and replies of ActivityMgr.
using System.Collections.Generic;

/// <summary>
/// Request with no fields, sent by ActivityMgr.Send_LoadSignInInfo. Its reply comes back on the
/// same opcode and subcode (2, 112) and goes to OnLoadSignInInfo.
/// </summary>
public class make_C0270_LoadSignInInfo : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        // The message body is empty, so the server knows the request only by its opcode and
        // subcode.
        var T = new c2g.C_LoadSignInInfo.data();

        var P = new make_C0270_LoadSignInInfo();
        // Opcode and subcode are the hex digits of the class name: C0270 is opcode 0x02 = 2 and
        // subcode 0x70 = 112. That is the pair ActivityMgr.Init registers for the sign-in info
        // reply, and every builder below follows the same naming.
        P.Opcode = 2;
        P.Subcode = 112;
        // Stores the message's properties, tagged with its type name, as the packet's debug text
        // before the body is written.
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_LoadSignInInfo.data");
        try
        {
            // Writes the protobuf body into the packet's raw stream. An exception here is caught
            // and dropped, and the packet is still returned as it stands.
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Sent by ActivityMgr.Send_SignIn. Subcode 113 (0x71) is also the subcode of the OnSignIn reply,
/// which sets signedToday on success.
/// </summary>
public class make_C0271_SignIn : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_SignIn.data();

        var P = new make_C0271_SignIn();
        P.Opcode = 2;
        P.Subcode = 113;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_SignIn.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Sent by DoSacrifice only after its purchase-count and crystal checks pass. The 2/114 reply goes
/// to OnSacrifice, which adds one to BuyGoldTimes on success.
/// </summary>
public class make_C0272_Sacrifice : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_Sacrifice.data();

        var P = new make_C0272_Sacrifice();
        P.Opcode = 2;
        P.Subcode = 114;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_Sacrifice.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// The 2/116 reply is OnLoadSacrificeList, which takes BuyGoldTimes from the length of the list it
/// returns.
/// </summary>
public class make_C0274_LoadSacrificeList : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_LoadSacrificeList.data();

        var P = new make_C0274_LoadSacrificeList();
        P.Opcode = 2;
        P.Subcode = 116;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_LoadSacrificeList.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Sent by RequestLoginPrizeInfo. OnLoginPrize splits the 2/119 reply into the seven-day prizes (id
/// 1) and the festival prizes.
/// </summary>
public class make_C0277_LoginPrize : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_LoginPrize.data();

        var P = new make_C0277_LoginPrize();
        P.Opcode = 2;
        P.Subcode = 119;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_LoginPrize.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Sent by Send_RequireLevelReward. ActivityMgr registers no handler on 2/121.
/// </summary>
public class make_C0279_RequireLevelReward : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_RequireLevelReward.data();

        var P = new make_C0279_RequireLevelReward();
        P.Opcode = 2;
        P.Subcode = 121;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_RequireLevelReward.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Sent by Send_OpenActivityPanel. Opcode 12 is the opcode all of ActivityMgr's activity replies
/// share; here it is used with subcode 16 (0x10).
/// </summary>
public class make_C0c10_OpenActivityPanel : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(int activity)
    {
        var T = new c2g.C_OpenActivityPanel.data();
        // The only field is the activity number, copied from the caller unchanged.
        T.activity = activity;

        var P = new make_C0c10_OpenActivityPanel();
        P.Opcode = 12;
        P.Subcode = 16;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_OpenActivityPanel.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Asks for the version-update reward. The 12/49 (0x31) reply, S0c31_FetchClientUpdateAward, marks
/// the reward fetched and opens the reward window.
/// </summary>
public class make_C0c31_FetchClientUpdateAward : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(int rewardID)
    {
        var T = new c2g.C_FetchClientUpdateAward.data();
        // The id is passed through from Send_C0c31_FetchClientUpdateAward.
        T.rewardID = rewardID;

        var P = new make_C0c31_FetchClientUpdateAward();
        P.Opcode = 12;
        P.Subcode = 49;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_FetchClientUpdateAward.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Takes the VIP welfare gift. On success, the 12/114 (0x72) reply sets vaInfo.welStatus to
/// fetched.
/// </summary>
public class make_C0c72_FetchVipWelAward : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_FetchVipWelAward.data();

        var P = new make_C0c72_FetchVipWelAward();
        P.Opcode = 12;
        P.Subcode = 114;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_FetchVipWelAward.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// The honour gift counterpart, on 12/115 (0x73); its reply sets vaInfo.honorStatus.
/// </summary>
public class make_C0c73_FetchVipHorAward : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_FetchVipHorAward.data();

        var P = new make_C0c73_FetchVipHorAward();
        P.Opcode = 12;
        P.Subcode = 115;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_FetchVipHorAward.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// aid names a collect row or achievement. The 12/118 (0x76) reply marks every gift and achievement
/// that has that aid as fetched.
/// </summary>
public class make_C0c76_FetchCollectAward : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(int aid)
    {
        var T = new c2g.C_FetchCollectAward.data();
        T.aid = aid;

        var P = new make_C0c76_FetchCollectAward();
        P.Opcode = 12;
        P.Subcode = 118;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_FetchCollectAward.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Loads the exchange panel. The 12/128 (0x80) reply clears exchangeInfoTable and rebuilds it.
/// </summary>
public class make_C0c80_ExchangePanel : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_ExchangePanel.data();

        var P = new make_C0c80_ExchangePanel();
        P.Opcode = 12;
        P.Subcode = 128;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_ExchangePanel.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Refreshes one exchange group, sent by Send_C0c82_ExchangeRefresh with the group id on subcode
/// 130 (0x82).
/// </summary>
public class make_C0c82_ExchangeRefresh : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(int groupId)
    {
        var T = new c2g.C_ExchangeRefresh.data();
        T.groupId = groupId;

        var P = new make_C0c82_ExchangeRefresh();
        P.Opcode = 12;
        P.Subcode = 130;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_ExchangeRefresh.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// On success, the 12/150 (0x96) reply replaces treasureRankList.
/// </summary>
public class make_C0c96_QueryTreasureHuntRank : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_QueryTreasureHuntRank.data();

        var P = new make_C0c96_QueryTreasureHuntRank();
        P.Opcode = 12;
        P.Subcode = 150;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_QueryTreasureHuntRank.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// opType is the number of hunts. The 12/151 (0x97) reply adds it to huntedNum and subtracts it
/// from the free hunts.
/// </summary>
public class make_C0c97_TreasureHuntSubmit : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(int opType)
    {
        var T = new c2g.C_TreasureHuntSubmit.data();
        T.opType = opType;

        var P = new make_C0c97_TreasureHuntSubmit();
        P.Opcode = 12;
        P.Subcode = 151;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_TreasureHuntSubmit.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// num is the hunt-count stage whose reward is asked for. The 12/152 (0xa8) reply marks each stage
/// equal to it as fetched.
/// </summary>
public class make_C0c98_FetchHuntNumAward : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(int num)
    {
        var T = new c2g.C_FetchHuntNumAward.data();
        T.num = num;

        var P = new make_C0c98_FetchHuntNumAward();
        P.Opcode = 12;
        P.Subcode = 152;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_FetchHuntNumAward.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// gid and count pick the bonus. The 12/162 (0xa2) reply marks ActivityMgr.limitGroupBuyBonus as
/// taken, so that field must be set before this is sent.
/// </summary>
public class make_C0ca2_GroupBuyingReceiveBonus : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(int gid, int count)
    {
        var T = new c2g.C_GroupBuyingReceiveBonus.data();
        T.gid = gid;
        T.count = count;

        var P = new make_C0ca2_GroupBuyingReceiveBonus();
        P.Opcode = 12;
        P.Subcode = 162;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_GroupBuyingReceiveBonus.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Asks for current sales. The 12/163 (0xa3) reply updates only each pack's sold count.
/// </summary>
public class make_C0ca3_GroupBuyingCurrentSold : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_GroupBuyingCurrentSold.data();

        var P = new make_C0ca3_GroupBuyingCurrentSold();
        P.Opcode = 12;
        P.Subcode = 163;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_GroupBuyingCurrentSold.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// isTen is the only field. On success, the 12/171 (0xab) reply updates the free draw count, the
/// pond and the last winner.
/// </summary>
public class make_C0cab_CrystalDraw : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(bool isTen)
    {
        var T = new c2g.C_CrystalDraw.data();
        T.isTen = isTen;

        var P = new make_C0cab_CrystalDraw();
        P.Opcode = 12;
        P.Subcode = 171;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_CrystalDraw.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// The 12/172 (0xac) reply refreshes the pond, last winner and award history, then sends
/// WinMsgType.CrystalDrawHistory.
/// </summary>
public class make_C0cac_CrystalDrawPartInfo : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_CrystalDrawPartInfo.data();

        var P = new make_C0cac_CrystalDrawPartInfo();
        P.Opcode = 12;
        P.Subcode = 172;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_CrystalDrawPartInfo.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// All three arguments go into the message as given. On success, the 12/173 (0xad) reply resets
/// drawNum to 0 and every slot's status.
/// </summary>
public class make_C0cad_RequestFateAwardList : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(int cardSid, bool isRefresh, bool isChange)
    {
        var T = new c2g.C_RequestFateAwardList.data();
        T.cardSid = cardSid;
        T.isRefresh = isRefresh;
        T.isChange = isChange;

        var P = new make_C0cad_RequestFateAwardList();
        P.Opcode = 12;
        P.Subcode = 173;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_RequestFateAwardList.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// The 12/174 (0xae) reply returns awardIndex and marks that slot as drawn.
/// </summary>
public class make_C0cae_FateDrawCard : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(int index)
    {
        var T = new c2g.C_FateDrawCard.data();
        T.index = index;

        var P = new make_C0cae_FateDrawCard();
        P.Opcode = 12;
        P.Subcode = 174;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_FateDrawCard.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Ends the fate draw on subcode 175 (0xaf); ActivityMgr's handler table has no entry for it.
/// </summary>
public class make_C0caf_EndFateDrawCard : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_EndFateDrawCard.data();

        var P = new make_C0caf_EndFateDrawCard();
        P.Opcode = 12;
        P.Subcode = 175;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_EndFateDrawCard.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Loads the whole fate draw state. The 12/176 (0xb0) reply overwrites every fate field.
/// </summary>
public class make_C0cb0_FateDrawInfo : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_FateDrawInfo.data();

        var P = new make_C0cb0_FateDrawInfo();
        P.Opcode = 12;
        P.Subcode = 176;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_FateDrawInfo.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// aid is the award id from Send_EN_SaltEquipBuy. On success, the 12/226 (0xe2) reply marks the
/// matching awards as fetched.
/// </summary>
public class make_C0ce2_EN_SaltEquipBuy : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(int aid)
    {
        var T = new c2g.C_EN_SaltEquipBuy.data();
        T.aid = aid;

        var P = new make_C0ce2_EN_SaltEquipBuy();
        P.Opcode = 12;
        P.Subcode = 226;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_EN_SaltEquipBuy.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Sent by Send_C0cf8_AgateActivityBuy. Subcode 248 (0xf8) has no reply handler in ActivityMgr.
/// </summary>
public class make_C0cf8_AgateActivityBuy : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(int aid)
    {
        var T = new c2g.C_AgateActivityBuy.data();
        T.aid = aid;

        var P = new make_C0cf8_AgateActivityBuy();
        P.Opcode = 12;
        P.Subcode = 248;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_AgateActivityBuy.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Uses opcode 16, not 12: 0x10 / 0x64 gives 16 / 100. Sent by Send_LvCompetitionClose, and
/// ActivityMgr registers no reply for it.
/// </summary>
public class make_C1064_LevelCompeteClose : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_LevelCompeteClose.data();

        var P = new make_C1064_LevelCompeteClose();
        P.Opcode = 16;
        P.Subcode = 100;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_LevelCompeteClose.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// The power competition's close, 16/116 (0x74), sent by Send_PowerCompetitionClose.
/// </summary>
public class make_C1074_FightPowerCompeteClose : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_FightPowerCompeteClose.data();

        var P = new make_C1074_FightPowerCompeteClose();
        P.Opcode = 16;
        P.Subcode = 116;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_FightPowerCompeteClose.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}
