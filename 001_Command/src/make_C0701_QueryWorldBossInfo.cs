using System.Collections.Generic;
using RenreVio;

public class make_C0701_QueryWorldBossInfo : NetworkPacket
{
	public make_C0701_QueryWorldBossInfo() {}

	public static NetworkPacket Make()
	{
		c2g.C_QueryWorldBossInfo.data data = new c2g.C_QueryWorldBossInfo.data();
		NetworkPacket packet = new make_C0701_QueryWorldBossInfo();
		packet.Opcode = 0x07;
		packet.Subcode = 0x01;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryWorldBossInfo.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryWorldBossInfo.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
