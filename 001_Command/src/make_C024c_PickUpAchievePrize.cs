using System.Collections.Generic;
using RenreVio;

public class make_C024c_PickUpAchievePrize : NetworkPacket
{
	public make_C024c_PickUpAchievePrize() {}

	public static NetworkPacket Make(long prizeSid)
	{
		c2g.C_PickUpAchievePrize.data data = new c2g.C_PickUpAchievePrize.data();
		data.prizeSid = prizeSid;
		NetworkPacket packet = new make_C024c_PickUpAchievePrize();
		packet.Opcode = 0x02;
		packet.Subcode = 0x4c;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_PickUpAchievePrize.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_PickUpAchievePrize.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
