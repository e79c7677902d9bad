using System.Collections.Generic;
using RenreVio;

public class make_C024b_LoadAchievePrizeList : NetworkPacket
{
	public make_C024b_LoadAchievePrizeList() {}

	public static NetworkPacket Make()
	{
		c2g.C_LoadAchievePrizeList.data data = new c2g.C_LoadAchievePrizeList.data();
		NetworkPacket packet = new make_C024b_LoadAchievePrizeList();
		packet.Opcode = 0x02;
		packet.Subcode = 0x4b;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_LoadAchievePrizeList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_LoadAchievePrizeList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
