using System.Collections.Generic;
using RenreVio;

public class make_C024d_PickUpAllAchievePrize : NetworkPacket
{
	public make_C024d_PickUpAllAchievePrize() {}

	public static NetworkPacket Make()
	{
		c2g.C_PickUpAllAchievePrize.data data = new c2g.C_PickUpAllAchievePrize.data();
		NetworkPacket packet = new make_C024d_PickUpAllAchievePrize();
		packet.Opcode = 0x02;
		packet.Subcode = 0x4d;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_PickUpAllAchievePrize.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_PickUpAllAchievePrize.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
