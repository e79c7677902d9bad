using System.Collections.Generic;
using RenreVio;

public class make_C0716_WorldBossAutoFight : NetworkPacket
{
	public make_C0716_WorldBossAutoFight() {}

	public static NetworkPacket Make(bool enable)
	{
		c2g.C_WorldBossAutoFight.data data = new c2g.C_WorldBossAutoFight.data();
		data.enable = enable;
		NetworkPacket packet = new make_C0716_WorldBossAutoFight();
		packet.Opcode = 0x07;
		packet.Subcode = 0x16;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_WorldBossAutoFight.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_WorldBossAutoFight.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
