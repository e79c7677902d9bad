using System.Collections.Generic;
using RenreVio;

public class make_C097B_TStoreNotifyBuyCrystal : NetworkPacket
{
	public make_C097B_TStoreNotifyBuyCrystal() {}

	public static NetworkPacket Make(string productid, string orderId, string tstorePlayOrderID)
	{
		c2g.C_TStoreNotifyBuyCrystal.data data = new c2g.C_TStoreNotifyBuyCrystal.data();
		data.productid = productid;
		data.orderId = orderId;
		data.tstorePlayOrderID = tstorePlayOrderID;
		NetworkPacket packet = new make_C097B_TStoreNotifyBuyCrystal();
		packet.Opcode = 0x09;
		packet.Subcode = 0x7B;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_TStoreNotifyBuyCrystal.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_TStoreNotifyBuyCrystal.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
