using System.Collections.Generic;
using RenreVio;

public class make_C0805_UseItem : NetworkPacket
{
	public make_C0805_UseItem() {}

	public static NetworkPacket Make(int itemId, int count)
	{
		c2g.C_UseItem.data data = new c2g.C_UseItem.data();
		data.itemId = itemId;
		data.count = count;
		NetworkPacket packet = new make_C0805_UseItem();
		packet.Opcode = 0x08;
		packet.Subcode = 0x05;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_UseItem.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_UseItem.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
