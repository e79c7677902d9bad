using System.Collections.Generic;
using RenreVio;

public class make_C0678_GiveUpTJArenaFight : NetworkPacket
{
	public make_C0678_GiveUpTJArenaFight() {}

	public static NetworkPacket Make()
	{
		c2g.C_GiveUpTJArenaFight.data data = new c2g.C_GiveUpTJArenaFight.data();
		NetworkPacket packet = new make_C0678_GiveUpTJArenaFight();
		packet.Opcode = 0x06;
		packet.Subcode = 0x78;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GiveUpTJArenaFight.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GiveUpTJArenaFight.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
