using System.Collections.Generic;
using RenreVio;

public class make_C0e00_BuyCheerNo : NetworkPacket
{
	public make_C0e00_BuyCheerNo() {}

	public static NetworkPacket Make(int cno)
	{
		c2g.C_BuyCheerNo.data data = new c2g.C_BuyCheerNo.data();
		data.cno = cno;
		NetworkPacket packet = new make_C0e00_BuyCheerNo();
		packet.Opcode = 0x0e;
		packet.Subcode = 0x00;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_BuyCheerNo.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_BuyCheerNo.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
