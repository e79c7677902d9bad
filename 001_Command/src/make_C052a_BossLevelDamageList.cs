using System.Collections.Generic;
using RenreVio;

public class make_C052a_BossLevelDamageList : NetworkPacket
{
	public make_C052a_BossLevelDamageList() {}

	public static NetworkPacket Make(int sId)
	{
		c2g.C_BossLevelDamageList.data data = new c2g.C_BossLevelDamageList.data();
		data.sId = sId;
		NetworkPacket packet = new make_C052a_BossLevelDamageList();
		packet.Opcode = 0x05;
		packet.Subcode = 0x2a;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_BossLevelDamageList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_BossLevelDamageList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
