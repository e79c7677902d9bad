// Requests of CombatMgr (the event tower's level).
using System.Collections.Generic;

/// <summary>
/// A field-less request to enter the tower level; opcode 5 with subcode 129 is all that tells it
/// apart from other requests.
/// </summary>
public class make_C0581_EnterLevelTower : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_EnterLevelTower.data();

        var P = new make_C0581_EnterLevelTower();
        P.Opcode = 5;
        P.Subcode = 129;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_EnterLevelTower.data");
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
