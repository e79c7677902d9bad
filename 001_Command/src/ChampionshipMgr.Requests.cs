// Requests and replies of ChampionshipMgr.
using System.Collections.Generic;

/// <summary>
/// Builds a request that carries no fields, so only its opcode and subcode tell the server what is
/// asked for.
/// </summary>
public class make_C1502_UpdateJinBiaoSaiActivity : RenreVio.NetworkPacket
{
    /// <summary>
    /// Every Make in this file follows the same steps: create the message data, stamp opcode 21 and
    /// a subcode, record a debug string, write the data into the packet's raw stream, and return
    /// the packet.
    /// </summary>
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_UpdateJinBiaoSaiActivity.data();

        var P = new make_C1502_UpdateJinBiaoSaiActivity();
        // Opcode 21 with subcode 2 is also the pair Init in ChampionshipMgr registers the reply
        // handler on.
        P.Opcode = 21;
        P.Subcode = 2;
        // The debug string is a property dump of the data plus its type name, set before
        // serialization.
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_UpdateJinBiaoSaiActivity.data");
        // A serialization error is caught and dropped, so Make always returns a packet, even one
        // whose stream was not fully written.
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        // The caller sends the packet through Launch.session.
        return P;
    }
}

public class make_C1503_UpdateJinBiaoSaiPlayer : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_UpdateJinBiaoSaiPlayer.data();

        var P = new make_C1503_UpdateJinBiaoSaiPlayer();
        P.Opcode = 21;
        P.Subcode = 3;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_UpdateJinBiaoSaiPlayer.data");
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

public class make_C1504_JinBiaoSaiRoomInfo : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_JinBiaoSaiRoomInfo.data();

        var P = new make_C1504_JinBiaoSaiRoomInfo();
        // The room reply comes back on subcode 4 and is applied only on success.
        P.Opcode = 21;
        P.Subcode = 4;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_JinBiaoSaiRoomInfo.data");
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

public class make_C1505_JinBiaoSaiApplyJoin : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_JinBiaoSaiApplyJoin.data();

        var P = new make_C1505_JinBiaoSaiApplyJoin();
        // An empty join request; the result comes back on subcode 5.
        P.Opcode = 21;
        P.Subcode = 5;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_JinBiaoSaiApplyJoin.data");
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

public class make_C1507_JinBiaoSaiBeginFight : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_JinBiaoSaiBeginFight.data();

        var P = new make_C1507_JinBiaoSaiBeginFight();
        // Subcode 7 is also where the reply that starts the tournament fight arrives.
        P.Opcode = 21;
        P.Subcode = 7;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_JinBiaoSaiBeginFight.data");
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

public class make_C1514_JinBiaoSaiFetchReward : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_JinBiaoSaiFetchReward.data();

        var P = new make_C1514_JinBiaoSaiFetchReward();
        P.Opcode = 21;
        // Subcode 20 is used both for this request and for the reply handler that clears the
        // pending-reward flag.
        P.Subcode = 20;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_JinBiaoSaiFetchReward.data");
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

public class make_C1516_JinBiaoSaiQuitRoom : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_JinBiaoSaiQuitRoom.data();

        var P = new make_C1516_JinBiaoSaiQuitRoom();
        P.Opcode = 21;
        // Subcode 22 is shared with the reply that clears the room.
        P.Subcode = 22;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_JinBiaoSaiQuitRoom.data");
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

public class make_C1517_JinBiaoSaiFightDetail : RenreVio.NetworkPacket
{
    /// <summary>
    /// The only request in this file that has a field: the group whose fight details are wanted.
    /// </summary>
    public static RenreVio.NetworkPacket Make(int groupNo)
    {
        var T = new c2g.C_JinBiaoSaiFightDetail.data();
        // The number passes through as given; nothing checks it against the room's groups.
        T.groupNo = groupNo;

        var P = new make_C1517_JinBiaoSaiFightDetail();
        P.Opcode = 21;
        // Subcode 23 is set on the packet like any other request.
        P.Subcode = 23;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_JinBiaoSaiFightDetail.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        // Returned like the others, even if serialization failed.
        return P;
    }
}
