using System.Collections.Generic;
using RenreVio;

public class make_C0918_BuyStoreGoods : NetworkPacket
{
	public make_C0918_BuyStoreGoods() {}

	public static NetworkPacket Make(int storeType, int goodsIdx, int goodsCount, int uniqueId)
	{
		c2g.C_BuyStoreGoods.data data = new c2g.C_BuyStoreGoods.data();
		data.storeType = storeType;
		data.goodsIdx = goodsIdx;
		data.goodsCount = goodsCount;
		data.uniqueId = uniqueId;
		NetworkPacket packet = new make_C0918_BuyStoreGoods();
		packet.Opcode = 0x09;
		packet.Subcode = 0x18;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_BuyStoreGoods.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_BuyStoreGoods.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
