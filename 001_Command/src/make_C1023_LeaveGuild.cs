using System.Collections.Generic;
using RenreVio;

public class make_C1023_LeaveGuild : NetworkPacket
{
	public make_C1023_LeaveGuild() {}

	public static NetworkPacket Make()
	{
		c2g.C_LeaveGuild.data data = new c2g.C_LeaveGuild.data();
		NetworkPacket packet = new make_C1023_LeaveGuild();
		packet.Opcode = 0x10;
		packet.Subcode = 0x23;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_LeaveGuild.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_LeaveGuild.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
