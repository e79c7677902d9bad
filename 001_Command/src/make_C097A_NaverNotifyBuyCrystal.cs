using System.Collections.Generic;
using RenreVio;

public class make_C097A_NaverNotifyBuyCrystal : NetworkPacket
{
	public make_C097A_NaverNotifyBuyCrystal() {}

	public static NetworkPacket Make(string productid, string orderId)
	{
		c2g.C_NaverNotifyBuyCrystal.data data = new c2g.C_NaverNotifyBuyCrystal.data();
		data.productid = productid;
		data.orderId = orderId;
		NetworkPacket packet = new make_C097A_NaverNotifyBuyCrystal();
		packet.Opcode = 0x09;
		packet.Subcode = 0x7A;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_NaverNotifyBuyCrystal.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_NaverNotifyBuyCrystal.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
