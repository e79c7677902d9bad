using System.Collections.Generic;
using RenreVio;

public class make_C0671_GetTJArenaDefenders : NetworkPacket
{
	public make_C0671_GetTJArenaDefenders() {}

	public static NetworkPacket Make()
	{
		c2g.C_GetTJArenaDefenders.data data = new c2g.C_GetTJArenaDefenders.data();
		NetworkPacket packet = new make_C0671_GetTJArenaDefenders();
		packet.Opcode = 0x06;
		packet.Subcode = 0x71;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GetTJArenaDefenders.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GetTJArenaDefenders.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
