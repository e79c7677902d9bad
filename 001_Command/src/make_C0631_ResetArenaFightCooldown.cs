using System.Collections.Generic;
using RenreVio;

public class make_C0631_ResetArenaFightCooldown : NetworkPacket
{
	public make_C0631_ResetArenaFightCooldown() {}

	public static NetworkPacket Make()
	{
		c2g.C_ResetArenaFightCooldown.data data = new c2g.C_ResetArenaFightCooldown.data();
		NetworkPacket packet = new make_C0631_ResetArenaFightCooldown();
		packet.Opcode = 0x06;
		packet.Subcode = 0x31;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_ResetArenaFightCooldown.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_ResetArenaFightCooldown.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
