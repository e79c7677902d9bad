using System.Collections.Generic;
using RenreVio;

public class make_C0974_NotifyBuyCrystal : NetworkPacket
{
	public make_C0974_NotifyBuyCrystal() {}

	public static NetworkPacket Make(string productid, string orderID, string goolePlayOrderID)
	{
		c2g.C_NotifyBuyCrystal.data data = new c2g.C_NotifyBuyCrystal.data();
		data.productid = productid;
		data.orderID = orderID;
		data.goolePlayOrderID = goolePlayOrderID;
		NetworkPacket packet = new make_C0974_NotifyBuyCrystal();
		packet.Opcode = 0x09;
		packet.Subcode = 0x74;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_NotifyBuyCrystal.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_NotifyBuyCrystal.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
