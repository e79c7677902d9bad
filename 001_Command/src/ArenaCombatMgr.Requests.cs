// Requests and replies of ArenaCombatMgr.
using System.Collections.Generic;

/// <summary>
/// Make fills the request data, stamps opcode 6, subcode 48 and writes the data into the packet;
/// 6/48 is also the pair ArenaCombatMgr registers OnBeginArenaFight for.
/// </summary>
public class make_C0630_BeginArenaFight : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(long defenderCid)
    {
        var T = new c2g.C_BeginArenaFight.data();
        T.defenderCid = defenderCid;

        var P = new make_C0630_BeginArenaFight();
        P.Opcode = 6;
        P.Subcode = 48;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_BeginArenaFight.data");
        try
        {
            // The data object is written as protobuf into the packet's RawDataStream; an exception
            // here is caught, and the packet is returned all the same.
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

public class make_C0633_CommitArenaFight : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(long fightId, core.ProtoEnum.FightResult result, List<core.FightCheck.data> checks)
    {
        var T = new c2g.C_CommitArenaFight.data();
        T.fightId = fightId;
        T.result = result;
        // AddRange copies the caller's check entries into the message, so items added to that list
        // later do not reach it; a null list throws here, before the try.
        T.checks.AddRange(checks);

        var P = new make_C0633_CommitArenaFight();
        P.Opcode = 6;
        // 6/51 is the pair ArenaCombatMgr registers OnCommitArenaFight for.
        P.Subcode = 51;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_CommitArenaFight.data");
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

public class make_C1508_JinBiaoSaiCommitFight : RenreVio.NetworkPacket
{
    /// <summary>
    /// Same layout as the arena commit, under opcode 21, subcode 8 and the championship message
    /// type; ArenaCombatMgr sends it with its recorded fightID.
    /// </summary>
    public static RenreVio.NetworkPacket Make(long fightId, core.ProtoEnum.FightResult result, List<core.FightCheck.data> checks)
    {
        var T = new c2g.C_JinBiaoSaiCommitFight.data();
        T.fightId = fightId;
        T.result = result;
        T.checks.AddRange(checks);

        var P = new make_C1508_JinBiaoSaiCommitFight();
        P.Opcode = 21;
        P.Subcode = 8;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_JinBiaoSaiCommitFight.data");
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
