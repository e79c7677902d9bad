using System.Collections.Generic;
using RenreVio;

public class make_C0673_CommitTJArenaFightResult : NetworkPacket
{
	public make_C0673_CommitTJArenaFightResult() {}

	public static NetworkPacket Make(long curFightId, core.ProtoEnum.TJArenaFightResult result, List<core.FightCheck.data> checks)
	{
		c2g.C_CommitTJArenaFightResult.data data = new c2g.C_CommitTJArenaFightResult.data();
		data.curFightId = curFightId;
		data.result = result;
		data.checks.AddRange(checks);
		NetworkPacket packet = new make_C0673_CommitTJArenaFightResult();
		packet.Opcode = 0x06;
		packet.Subcode = 0x73;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_CommitTJArenaFightResult.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_CommitTJArenaFightResult.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
