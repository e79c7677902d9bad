using System.Collections.Generic;
using RenreVio;

public class make_C1028_GuildWorship : NetworkPacket
{
	public make_C1028_GuildWorship() {}

	public static NetworkPacket Make(int cid, int type)
	{
		c2g.C_GuildWorship.data data = new c2g.C_GuildWorship.data();
		data.cid = cid;
		data.type = type;
		NetworkPacket packet = new make_C1028_GuildWorship();
		packet.Opcode = 0x10;
		packet.Subcode = 0x28;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildWorship.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildWorship.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
