using System.Collections.Generic;
using RenreVio;

public class make_C0979_IosNotifyBuyCrystal : NetworkPacket
{
	public make_C0979_IosNotifyBuyCrystal() {}

	public static NetworkPacket Make(string orderIDCallBack)
	{
		c2g.C_IosNotifyBuyCrystal.data data = new c2g.C_IosNotifyBuyCrystal.data();
		data.orderIDCallBack = orderIDCallBack;
		NetworkPacket packet = new make_C0979_IosNotifyBuyCrystal();
		packet.Opcode = 0x09;
		packet.Subcode = 0x79;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_IosNotifyBuyCrystal.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_IosNotifyBuyCrystal.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
