using System.Collections.Generic;
using RenreVio;

public class make_C10b5_BeginFightGuildLevel : NetworkPacket
{
	public make_C10b5_BeginFightGuildLevel() {}

	public static NetworkPacket Make(int levelId, int mercenarySID)
	{
		c2g.C_BeginFightGuildLevel.data data = new c2g.C_BeginFightGuildLevel.data();
		data.levelId = levelId;
		data.mercenarySID = mercenarySID;
		NetworkPacket packet = new make_C10b5_BeginFightGuildLevel();
		packet.Opcode = 0x10;
		packet.Subcode = 0xb5;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_BeginFightGuildLevel.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_BeginFightGuildLevel.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
