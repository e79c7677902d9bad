// Requests and replies of ActivityTowerMgr.
using System.Collections.Generic;

/// <summary>
/// Builds the empty tower-info query; ActivityTowerMgr handles the reply on the same opcode 5 and
/// subcode 128.
/// </summary>
public class make_C0580_QueryLevelTowerInfo : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_QueryLevelTowerInfo.data();

        var P = new make_C0580_QueryLevelTowerInfo();
        P.Opcode = 5;
        P.Subcode = 128;
        // The debug string is taken from the request's properties, tagged with its type name.
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_QueryLevelTowerInfo.data");
        try
        {
            // The protobuf body is written into the packet's RawDataStream before the packet is
            // returned for sending.
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Builds the empty tower ranking query; its reply comes back on opcode 5 and subcode 134, where
/// ActivityTowerMgr rebuilds the ranking list.
/// </summary>
public class make_C0586_QueryLevelTowerRankingList : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_QueryLevelTowerRankingList.data();

        var P = new make_C0586_QueryLevelTowerRankingList();
        P.Opcode = 5;
        P.Subcode = 134;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_QueryLevelTowerRankingList.data");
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
