// Requests of ShopMarketMgr (the group-buying purchase goes through the store's buy call).
using System.Collections.Generic;

public class make_C0ca1_GroupBuyingPurchase : RenreVio.NetworkPacket
{
    /// <summary>
    /// Puts gid and count into the protobuf message and serializes it into the packet's raw stream.
    /// </summary>
    public static RenreVio.NetworkPacket Make(int gid, int count)
    {
        var T = new c2g.C_GroupBuyingPurchase.data();
        T.gid = gid;
        T.count = count;

        var P = new make_C0ca1_GroupBuyingPurchase();
        // 12 and 161 are 0x0c and 0xa1, the hex in the class name.
        P.Opcode = 12;
        P.Subcode = 161;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_GroupBuyingPurchase.data");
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
