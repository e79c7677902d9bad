using System.Collections.Generic;
using RenreVio;

public class make_C1111_WashEquipAccept : NetworkPacket
{
	public make_C1111_WashEquipAccept() {}

	public static NetworkPacket Make(int sid)
	{
		c2g.C_WashEquipAccept.data data = new c2g.C_WashEquipAccept.data();
		data.sid = sid;
		NetworkPacket packet = new make_C1111_WashEquipAccept();
		packet.Opcode = 0x11;
		packet.Subcode = 0x11;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_WashEquipAccept.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_WashEquipAccept.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
