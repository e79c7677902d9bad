using System.Collections.Generic;
using RenreVio;

public class make_C10aa_QueryDungeonDamageRank : NetworkPacket
{
	public make_C10aa_QueryDungeonDamageRank() {}

	public static NetworkPacket Make(int levelId)
	{
		c2g.C_QueryDungeonDamageRank.data data = new c2g.C_QueryDungeonDamageRank.data();
		data.levelId = levelId;
		NetworkPacket packet = new make_C10aa_QueryDungeonDamageRank();
		packet.Opcode = 0x10;
		packet.Subcode = 0xaa;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryDungeonDamageRank.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryDungeonDamageRank.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
