using System.Collections.Generic;
using RenreVio;

public class make_C0672_BeginTJArenaFight : NetworkPacket
{
	public make_C0672_BeginTJArenaFight() {}

	public static NetworkPacket Make(long defenderCid)
	{
		c2g.C_BeginTJArenaFight.data data = new c2g.C_BeginTJArenaFight.data();
		data.defenderCid = defenderCid;
		NetworkPacket packet = new make_C0672_BeginTJArenaFight();
		packet.Opcode = 0x06;
		packet.Subcode = 0x72;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_BeginTJArenaFight.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_BeginTJArenaFight.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
