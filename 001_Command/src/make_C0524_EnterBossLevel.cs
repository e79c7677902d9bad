using System.Collections.Generic;
using RenreVio;

public class make_C0524_EnterBossLevel : NetworkPacket
{
	public make_C0524_EnterBossLevel() {}

	public static NetworkPacket Make(int sid)
	{
		c2g.C_EnterBossLevel.data data = new c2g.C_EnterBossLevel.data();
		data.sid = sid;
		NetworkPacket packet = new make_C0524_EnterBossLevel();
		packet.Opcode = 0x05;
		packet.Subcode = 0x24;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_EnterBossLevel.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_EnterBossLevel.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
