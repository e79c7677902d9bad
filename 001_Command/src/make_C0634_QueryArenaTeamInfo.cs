using System.Collections.Generic;
using RenreVio;

public class make_C0634_QueryArenaTeamInfo : NetworkPacket
{
	public make_C0634_QueryArenaTeamInfo() {}

	public static NetworkPacket Make(long cid, int teamType)
	{
		c2g.C_QueryArenaTeamInfo.data data = new c2g.C_QueryArenaTeamInfo.data();
		data.cid = cid;
		data.teamType = teamType;
		NetworkPacket packet = new make_C0634_QueryArenaTeamInfo();
		packet.Opcode = 0x06;
		packet.Subcode = 0x34;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryArenaTeamInfo.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryArenaTeamInfo.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
