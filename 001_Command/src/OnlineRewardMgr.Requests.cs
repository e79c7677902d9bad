// Requests and replies of OnlineRewardMgr.
using System.Collections.Generic;

/// <summary>
/// Builds the fetch request under opcode 12, subcode 1, the same pair whose reply
/// OnFetchOnlineAward handles. awardId is the reward being fetched, as GetNextRwdId reports it.
/// </summary>
public class make_C0c01_FetchOnlineAward : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(int awardId)
    {
        var T = new c2g.C_FetchOnlineAward.data();
        T.awardId = awardId;

        var P = new make_C0c01_FetchOnlineAward();
        P.Opcode = 12;
        P.Subcode = 1;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_FetchOnlineAward.data");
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
