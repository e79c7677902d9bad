using System.Collections.Generic;
using RenreVio;

public class make_C0b01_GiftExchange : NetworkPacket
{
	public make_C0b01_GiftExchange() {}

	public static NetworkPacket Make(string cdkey)
	{
		c2g.C_GiftExchange.data data = new c2g.C_GiftExchange.data();
		data.cdkey = cdkey;
		NetworkPacket packet = new make_C0b01_GiftExchange();
		packet.Opcode = 0x0b;
		packet.Subcode = 0x01;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GiftExchange.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GiftExchange.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
