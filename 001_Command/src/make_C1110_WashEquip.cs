using System.Collections.Generic;
using RenreVio;

public class make_C1110_WashEquip : NetworkPacket
{
	public make_C1110_WashEquip() {}

	public static NetworkPacket Make(int sid, int washType, int times)
	{
		c2g.C_WashEquip.data data = new c2g.C_WashEquip.data();
		data.sid = sid;
		data.washType = washType;
		data.times = times;
		NetworkPacket packet = new make_C1110_WashEquip();
		packet.Opcode = 0x11;
		packet.Subcode = 0x10;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_WashEquip.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_WashEquip.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
