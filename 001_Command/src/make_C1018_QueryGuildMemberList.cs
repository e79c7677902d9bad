using System.Collections.Generic;
using RenreVio;

public class make_C1018_QueryGuildMemberList : NetworkPacket
{
	public make_C1018_QueryGuildMemberList() {}

	public static NetworkPacket Make()
	{
		c2g.C_QueryGuildMemberList.data data = new c2g.C_QueryGuildMemberList.data();
		NetworkPacket packet = new make_C1018_QueryGuildMemberList();
		packet.Opcode = 0x10;
		packet.Subcode = 0x18;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryGuildMemberList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryGuildMemberList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
