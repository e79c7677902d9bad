// Requests and replies of ItemMgr.
using System.Collections.Generic;

/// <summary>
/// Builds the enchant request sent under opcode 17, subcode 18. sid, each entry of locks and
/// costType are copied into the message, which is serialized into the packet's raw stream.
/// </summary>
public class make_C1112_EnchantEquip : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(int sid, List<int> locks, int costType)
    {
        var T = new c2g.C_EnchantEquip.data();
        T.sid = sid;
        T.locks.AddRange(locks);
        T.costType = costType;

        var P = new make_C1112_EnchantEquip();
        P.Opcode = 17;
        P.Subcode = 18;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_EnchantEquip.data");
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
