using System.Collections.Generic;
using RenreVio;

public class make_C1024_DissoveGuild : NetworkPacket
{
	public make_C1024_DissoveGuild() {}

	public static NetworkPacket Make()
	{
		c2g.C_DissoveGuild.data data = new c2g.C_DissoveGuild.data();
		NetworkPacket packet = new make_C1024_DissoveGuild();
		packet.Opcode = 0x10;
		packet.Subcode = 0x24;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_DissoveGuild.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_DissoveGuild.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
