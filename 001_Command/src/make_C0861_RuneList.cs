using System.Collections.Generic;
using RenreVio;

public class make_C0861_RuneList : NetworkPacket
{
	public make_C0861_RuneList() {}

	public static NetworkPacket Make()
	{
		c2g.C_RuneList.data data = new c2g.C_RuneList.data();
		NetworkPacket packet = new make_C0861_RuneList();
		packet.Opcode = 0x08;
		packet.Subcode = 0x61;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_RuneList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_RuneList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
