using System.Collections.Generic;
using RenreVio;

public class make_C10a6_UpdateGuildLevel : NetworkPacket
{
	public make_C10a6_UpdateGuildLevel() {}

	public static NetworkPacket Make(int levelID)
	{
		c2g.C_UpdateGuildLevel.data data = new c2g.C_UpdateGuildLevel.data();
		data.levelID = levelID;
		NetworkPacket packet = new make_C10a6_UpdateGuildLevel();
		packet.Opcode = 0x10;
		packet.Subcode = 0xa6;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_UpdateGuildLevel.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_UpdateGuildLevel.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
