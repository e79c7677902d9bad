using System.Collections.Generic;
using RenreVio;

public class make_C1027_ChgGuildIcon : NetworkPacket
{
	public make_C1027_ChgGuildIcon() {}

	public static NetworkPacket Make(int iconID)
	{
		c2g.C_ChgGuildIcon.data data = new c2g.C_ChgGuildIcon.data();
		data.iconID = iconID;
		NetworkPacket packet = new make_C1027_ChgGuildIcon();
		packet.Opcode = 0x10;
		packet.Subcode = 0x27;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_ChgGuildIcon.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_ChgGuildIcon.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
