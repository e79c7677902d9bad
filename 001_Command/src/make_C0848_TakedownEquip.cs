using System.Collections.Generic;
using RenreVio;

public class make_C0848_TakedownEquip : NetworkPacket
{
	public make_C0848_TakedownEquip() {}

	public static NetworkPacket Make(long sid)
	{
		c2g.C_TakedownEquip.data data = new c2g.C_TakedownEquip.data();
		data.sid = sid;
		NetworkPacket packet = new make_C0848_TakedownEquip();
		packet.Opcode = 0x08;
		packet.Subcode = 0x48;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_TakedownEquip.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_TakedownEquip.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
