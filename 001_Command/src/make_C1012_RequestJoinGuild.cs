using System.Collections.Generic;
using RenreVio;

public class make_C1012_RequestJoinGuild : NetworkPacket
{
	public make_C1012_RequestJoinGuild() {}

	public static NetworkPacket Make(int sid)
	{
		c2g.C_RequestJoinGuild.data data = new c2g.C_RequestJoinGuild.data();
		data.sid = sid;
		NetworkPacket packet = new make_C1012_RequestJoinGuild();
		packet.Opcode = 0x10;
		packet.Subcode = 0x12;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_RequestJoinGuild.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_RequestJoinGuild.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
