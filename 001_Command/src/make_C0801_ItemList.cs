using System.Collections.Generic;
using RenreVio;

public class make_C0801_ItemList : NetworkPacket
{
	public make_C0801_ItemList() {}

	public static NetworkPacket Make()
	{
		c2g.C_ItemList.data data = new c2g.C_ItemList.data();
		NetworkPacket packet = new make_C0801_ItemList();
		packet.Opcode = 0x08;
		packet.Subcode = 0x01;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_ItemList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_ItemList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
