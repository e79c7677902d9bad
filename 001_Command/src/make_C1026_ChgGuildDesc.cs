using System.Collections.Generic;
using RenreVio;

public class make_C1026_ChgGuildDesc : NetworkPacket
{
	public make_C1026_ChgGuildDesc() {}

	public static NetworkPacket Make(string desc)
	{
		c2g.C_ChgGuildDesc.data data = new c2g.C_ChgGuildDesc.data();
		data.desc = desc;
		NetworkPacket packet = new make_C1026_ChgGuildDesc();
		packet.Opcode = 0x10;
		packet.Subcode = 0x26;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_ChgGuildDesc.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_ChgGuildDesc.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
