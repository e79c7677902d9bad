using System.Collections.Generic;
using RenreVio;

public class make_C10b0_RestartGuildDungeon : NetworkPacket
{
	public make_C10b0_RestartGuildDungeon() {}

	public static NetworkPacket Make(int dungeonId)
	{
		c2g.C_RestartGuildDungeon.data data = new c2g.C_RestartGuildDungeon.data();
		data.dungeonId = dungeonId;
		NetworkPacket packet = new make_C10b0_RestartGuildDungeon();
		packet.Opcode = 0x10;
		packet.Subcode = 0xb0;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_RestartGuildDungeon.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_RestartGuildDungeon.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
