using System.Collections.Generic;
using RenreVio;

public class make_C0849_EnhanceEquip : NetworkPacket
{
	public make_C0849_EnhanceEquip() {}

	public static NetworkPacket Make(long sid, int times)
	{
		c2g.C_EnhanceEquip.data data = new c2g.C_EnhanceEquip.data();
		data.sid = sid;
		data.times = times;
		NetworkPacket packet = new make_C0849_EnhanceEquip();
		packet.Opcode = 0x08;
		packet.Subcode = 0x49;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_EnhanceEquip.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_EnhanceEquip.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
