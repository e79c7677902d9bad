using System.Collections.Generic;
using RenreVio;

public class make_C0230_LoadMailList : NetworkPacket
{
	public make_C0230_LoadMailList() {}

	public static NetworkPacket Make()
	{
		c2g.C_LoadMailList.data data = new c2g.C_LoadMailList.data();
		NetworkPacket packet = new make_C0230_LoadMailList();
		packet.Opcode = 0x02;
		packet.Subcode = 0x30;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_LoadMailList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_LoadMailList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
