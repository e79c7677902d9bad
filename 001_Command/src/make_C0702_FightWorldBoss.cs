using System.Collections.Generic;
using RenreVio;

public class make_C0702_FightWorldBoss : NetworkPacket
{
	public make_C0702_FightWorldBoss() {}

	public static NetworkPacket Make()
	{
		c2g.C_FightWorldBoss.data data = new c2g.C_FightWorldBoss.data();
		NetworkPacket packet = new make_C0702_FightWorldBoss();
		packet.Opcode = 0x07;
		packet.Subcode = 0x02;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_FightWorldBoss.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_FightWorldBoss.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
