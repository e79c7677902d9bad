using System.Collections.Generic;
using RenreVio;

public class make_C10a5_QueryGuildLevelList : NetworkPacket
{
	public make_C10a5_QueryGuildLevelList() {}

	public static NetworkPacket Make(int dungeonId)
	{
		c2g.C_QueryGuildLevelList.data data = new c2g.C_QueryGuildLevelList.data();
		data.dungeonId = dungeonId;
		NetworkPacket packet = new make_C10a5_QueryGuildLevelList();
		packet.Opcode = 0x10;
		packet.Subcode = 0xa5;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryGuildLevelList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryGuildLevelList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
