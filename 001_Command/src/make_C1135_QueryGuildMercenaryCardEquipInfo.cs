using System.Collections.Generic;
using RenreVio;

public class make_C1135_QueryGuildMercenaryCardEquipInfo : NetworkPacket
{
	public make_C1135_QueryGuildMercenaryCardEquipInfo() {}

	public static NetworkPacket Make(long sid, long ownerId)
	{
		c2g.C_QueryGuildMercenaryCardEquipInfo.data data = new c2g.C_QueryGuildMercenaryCardEquipInfo.data();
		data.sid = sid;
		data.ownerId = ownerId;
		NetworkPacket packet = new make_C1135_QueryGuildMercenaryCardEquipInfo();
		packet.Opcode = 0x11;
		packet.Subcode = 0x35;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryGuildMercenaryCardEquipInfo.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryGuildMercenaryCardEquipInfo.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
