using System.Collections.Generic;
using RenreVio;

public class make_C0972_RequestBuyCrystal : NetworkPacket
{
	public make_C0972_RequestBuyCrystal() {}

	public static NetworkPacket Make(int goodsId, string appID, string zoneID, int activity, int amount)
	{
		c2g.C_RequestBuyCrystal.data data = new c2g.C_RequestBuyCrystal.data();
		data.goodsId = goodsId;
		data.appID = appID;
		data.zoneID = zoneID;
		data.activity = activity;
		data.amount = amount;
		NetworkPacket packet = new make_C0972_RequestBuyCrystal();
		packet.Opcode = 0x09;
		packet.Subcode = 0x72;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_RequestBuyCrystal.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_RequestBuyCrystal.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
