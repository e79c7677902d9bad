using System.Collections.Generic;
using RenreVio;

public class make_C0621_RefreshArenaDefenders : NetworkPacket
{
	public make_C0621_RefreshArenaDefenders() {}

	public static NetworkPacket Make(bool reload)
	{
		c2g.C_RefreshArenaDefenders.data data = new c2g.C_RefreshArenaDefenders.data();
		data.reload = reload;
		NetworkPacket packet = new make_C0621_RefreshArenaDefenders();
		packet.Opcode = 0x06;
		packet.Subcode = 0x21;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_RefreshArenaDefenders.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_RefreshArenaDefenders.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
