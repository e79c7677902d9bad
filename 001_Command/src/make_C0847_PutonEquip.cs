using System.Collections.Generic;
using RenreVio;

public class make_C0847_PutonEquip : NetworkPacket
{
	public make_C0847_PutonEquip() {}

	public static NetworkPacket Make(long sid, long cardSid)
	{
		c2g.C_PutonEquip.data data = new c2g.C_PutonEquip.data();
		data.sid = sid;
		data.cardSid = cardSid;
		NetworkPacket packet = new make_C0847_PutonEquip();
		packet.Opcode = 0x08;
		packet.Subcode = 0x47;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_PutonEquip.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_PutonEquip.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
