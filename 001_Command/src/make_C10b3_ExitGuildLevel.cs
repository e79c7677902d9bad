using System.Collections.Generic;
using RenreVio;

public class make_C10b3_ExitGuildLevel : NetworkPacket
{
	public make_C10b3_ExitGuildLevel() {}

	public static NetworkPacket Make(int levelId)
	{
		c2g.C_ExitGuildLevel.data data = new c2g.C_ExitGuildLevel.data();
		data.levelId = levelId;
		NetworkPacket packet = new make_C10b3_ExitGuildLevel();
		packet.Opcode = 0x10;
		packet.Subcode = 0xb3;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_ExitGuildLevel.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_ExitGuildLevel.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
