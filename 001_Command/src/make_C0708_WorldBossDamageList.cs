using System.Collections.Generic;
using RenreVio;

public class make_C0708_WorldBossDamageList : NetworkPacket
{
	public make_C0708_WorldBossDamageList() {}

	public static NetworkPacket Make()
	{
		c2g.C_WorldBossDamageList.data data = new c2g.C_WorldBossDamageList.data();
		NetworkPacket packet = new make_C0708_WorldBossDamageList();
		packet.Opcode = 0x07;
		packet.Subcode = 0x08;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_WorldBossDamageList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_WorldBossDamageList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
