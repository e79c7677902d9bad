using System.Collections.Generic;
using RenreVio;

public class make_C10b1_EnterGuildLevel : NetworkPacket
{
	public make_C10b1_EnterGuildLevel() {}

	public static NetworkPacket Make(int levelId)
	{
		c2g.C_EnterGuildLevel.data data = new c2g.C_EnterGuildLevel.data();
		data.levelId = levelId;
		NetworkPacket packet = new make_C10b1_EnterGuildLevel();
		packet.Opcode = 0x10;
		packet.Subcode = 0xb1;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_EnterGuildLevel.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_EnterGuildLevel.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
