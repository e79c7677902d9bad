using System.Collections.Generic;
using RenreVio;

public class make_C0562_CommitElemLevel : NetworkPacket
{
	public make_C0562_CommitElemLevel() {}

	public static NetworkPacket Make(int id, bool success, List<core.FightCheck.data> checks, int time, float bloodPercent)
	{
		c2g.C_CommitElemLevel.data data = new c2g.C_CommitElemLevel.data();
		data.id = id;
		data.success = success;
		data.checks.AddRange(checks);
		data.time = time;
		data.bloodPercent = bloodPercent;
		NetworkPacket packet = new make_C0562_CommitElemLevel();
		packet.Opcode = 0x05;
		packet.Subcode = 0x62;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_CommitElemLevel.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_CommitElemLevel.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
