using System.Collections.Generic;
using RenreVio;

public class make_C0232_PickUpMail : NetworkPacket
{
	public make_C0232_PickUpMail() {}

	public static NetworkPacket Make(long sid)
	{
		c2g.C_PickUpMail.data data = new c2g.C_PickUpMail.data();
		data.sid = sid;
		NetworkPacket packet = new make_C0232_PickUpMail();
		packet.Opcode = 0x02;
		packet.Subcode = 0x32;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_PickUpMail.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_PickUpMail.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
