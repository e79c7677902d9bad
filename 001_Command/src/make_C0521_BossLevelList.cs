using System.Collections.Generic;
using RenreVio;

public class make_C0521_BossLevelList : NetworkPacket
{
	public make_C0521_BossLevelList() {}

	public static NetworkPacket Make()
	{
		c2g.C_BossLevelList.data data = new c2g.C_BossLevelList.data();
		NetworkPacket packet = new make_C0521_BossLevelList();
		packet.Opcode = 0x05;
		packet.Subcode = 0x21;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_BossLevelList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_BossLevelList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
