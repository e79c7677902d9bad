using System.Collections.Generic;
using RenreVio;

public class make_C1212_GuildTD_BuyFightTimes : NetworkPacket
{
	public make_C1212_GuildTD_BuyFightTimes() {}

	public static NetworkPacket Make(int times)
	{
		c2g.C_GuildTD_BuyFightTimes.data data = new c2g.C_GuildTD_BuyFightTimes.data();
		data.times = times;
		NetworkPacket packet = new make_C1212_GuildTD_BuyFightTimes();
		packet.Opcode = 0x12;
		packet.Subcode = 0x12;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildTD_BuyFightTimes.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildTD_BuyFightTimes.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
