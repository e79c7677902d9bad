using System.Collections.Generic;
using RenreVio;

public class make_C0221_BuyTokens : NetworkPacket
{
	public make_C0221_BuyTokens() {}

	public static NetworkPacket Make(int action)
	{
		c2g.C_BuyTokens.data data = new c2g.C_BuyTokens.data();
		data.action = action;
		NetworkPacket packet = new make_C0221_BuyTokens();
		packet.Opcode = 0x02;
		packet.Subcode = 0x21;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_BuyTokens.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_BuyTokens.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
