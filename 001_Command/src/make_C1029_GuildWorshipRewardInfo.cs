using System.Collections.Generic;
using RenreVio;

public class make_C1029_GuildWorshipRewardInfo : NetworkPacket
{
	public make_C1029_GuildWorshipRewardInfo() {}

	public static NetworkPacket Make()
	{
		c2g.C_GuildWorshipRewardInfo.data data = new c2g.C_GuildWorshipRewardInfo.data();
		NetworkPacket packet = new make_C1029_GuildWorshipRewardInfo();
		packet.Opcode = 0x10;
		packet.Subcode = 0x29;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GuildWorshipRewardInfo.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GuildWorshipRewardInfo.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
