using System.Collections.Generic;
using RenreVio;

public class make_C1011_CreateGuild : NetworkPacket
{
	public make_C1011_CreateGuild() {}

	public static NetworkPacket Make(string name, int icon)
	{
		c2g.C_CreateGuild.data data = new c2g.C_CreateGuild.data();
		data.name = name;
		data.icon = icon;
		NetworkPacket packet = new make_C1011_CreateGuild();
		packet.Opcode = 0x10;
		packet.Subcode = 0x11;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_CreateGuild.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_CreateGuild.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
