using System.Collections.Generic;
using RenreVio;

public class make_C0913_RefreshStoreGoods : NetworkPacket
{
	public make_C0913_RefreshStoreGoods() {}

	public static NetworkPacket Make(int storeType)
	{
		c2g.C_RefreshStoreGoods.data data = new c2g.C_RefreshStoreGoods.data();
		data.storeType = storeType;
		NetworkPacket packet = new make_C0913_RefreshStoreGoods();
		packet.Opcode = 0x09;
		packet.Subcode = 0x13;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_RefreshStoreGoods.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_RefreshStoreGoods.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
