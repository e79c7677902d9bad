using System.Collections.Generic;
using RenreVio;

public class make_C0804_SellItem : NetworkPacket
{
	public make_C0804_SellItem() {}

	public static NetworkPacket Make(int itemId, int count)
	{
		c2g.C_SellItem.data data = new c2g.C_SellItem.data();
		data.itemId = itemId;
		data.count = count;
		NetworkPacket packet = new make_C0804_SellItem();
		packet.Opcode = 0x08;
		packet.Subcode = 0x04;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_SellItem.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_SellItem.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
