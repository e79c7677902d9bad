using System.Collections.Generic;
using RenreVio;

public class make_C0601_QueryPlayerArenaInfo : NetworkPacket
{
	public make_C0601_QueryPlayerArenaInfo() {}

	public static NetworkPacket Make(long cid)
	{
		c2g.C_QueryPlayerArenaInfo.data data = new c2g.C_QueryPlayerArenaInfo.data();
		data.cid = cid;
		NetworkPacket packet = new make_C0601_QueryPlayerArenaInfo();
		packet.Opcode = 0x06;
		packet.Subcode = 0x01;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryPlayerArenaInfo.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryPlayerArenaInfo.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
