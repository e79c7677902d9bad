/*
 * Builds an outgoing packet for a reward exchange by wrapping the refid in a protobuf message,
 * tagging it with opcode 12 and subcode 129, and serializing it.
 */
#define MJ_DEBUG

using UnityEngine;

public class make_C0c81_ExchangeAward : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(int refid)
    {
        var T = new c2g.C_ExchangeAward.data ();
		T.refid	=	refid;

        var P = new make_C0c81_ExchangeAward();
			P.Opcode = 12;
			P.Subcode = 129;
			P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_ExchangeAward.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
            // A serialization exception is swallowed, and the packet is returned anyway.
            return P;
        }
        return P;
    }
}
