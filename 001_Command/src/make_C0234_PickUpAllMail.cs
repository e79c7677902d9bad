using System.Collections.Generic;
using RenreVio;

public class make_C0234_PickUpAllMail : NetworkPacket
{
	public make_C0234_PickUpAllMail() {}

	public static NetworkPacket Make()
	{
		c2g.C_PickUpAllMail.data data = new c2g.C_PickUpAllMail.data();
		NetworkPacket packet = new make_C0234_PickUpAllMail();
		packet.Opcode = 0x02;
		packet.Subcode = 0x34;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_PickUpAllMail.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_PickUpAllMail.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
