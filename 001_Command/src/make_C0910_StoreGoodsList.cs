using System.Collections.Generic;
using RenreVio;

public class make_C0910_StoreGoodsList : NetworkPacket
{
	public make_C0910_StoreGoodsList() {}

	public static NetworkPacket Make(int storeType)
	{
		c2g.C_StoreGoodsList.data data = new c2g.C_StoreGoodsList.data();
		data.storeType = storeType;
		NetworkPacket packet = new make_C0910_StoreGoodsList();
		packet.Opcode = 0x09;
		packet.Subcode = 0x10;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_StoreGoodsList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_StoreGoodsList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
