using System.Collections.Generic;
using RenreVio;

public class make_C0227_BuyVipPrivateGift : NetworkPacket
{
	public make_C0227_BuyVipPrivateGift() {}

	public static NetworkPacket Make(int vipLevel)
	{
		c2g.C_BuyVipPrivateGift.data data = new c2g.C_BuyVipPrivateGift.data();
		data.vipLevel = vipLevel;
		NetworkPacket packet = new make_C0227_BuyVipPrivateGift();
		packet.Opcode = 0x02;
		packet.Subcode = 0x27;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_BuyVipPrivateGift.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_BuyVipPrivateGift.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
