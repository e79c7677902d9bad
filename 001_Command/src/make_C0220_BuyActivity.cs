using System.Collections.Generic;
using RenreVio;

public class make_C0220_BuyActivity : NetworkPacket
{
	public make_C0220_BuyActivity() {}

	public static NetworkPacket Make(int action)
	{
		c2g.C_BuyActivity.data data = new c2g.C_BuyActivity.data();
		data.action = action;
		NetworkPacket packet = new make_C0220_BuyActivity();
		packet.Opcode = 0x02;
		packet.Subcode = 0x20;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_BuyActivity.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_BuyActivity.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
