using System.Collections.Generic;
using RenreVio;

public class make_C024e_LoadAchievePrizeLogList : NetworkPacket
{
	public make_C024e_LoadAchievePrizeLogList() {}

	public static NetworkPacket Make()
	{
		c2g.C_LoadAchievePrizeLogList.data data = new c2g.C_LoadAchievePrizeLogList.data();
		NetworkPacket packet = new make_C024e_LoadAchievePrizeLogList();
		packet.Opcode = 0x02;
		packet.Subcode = 0x4e;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_LoadAchievePrizeLogList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_LoadAchievePrizeLogList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
