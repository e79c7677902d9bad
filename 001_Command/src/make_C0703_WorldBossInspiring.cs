using System.Collections.Generic;
using RenreVio;

public class make_C0703_WorldBossInspiring : NetworkPacket
{
	public make_C0703_WorldBossInspiring() {}

	public static NetworkPacket Make()
	{
		c2g.C_WorldBossInspiring.data data = new c2g.C_WorldBossInspiring.data();
		NetworkPacket packet = new make_C0703_WorldBossInspiring();
		packet.Opcode = 0x07;
		packet.Subcode = 0x03;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_WorldBossInspiring.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_WorldBossInspiring.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
