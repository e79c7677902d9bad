using System.Collections.Generic;
using RenreVio;

public class make_C0520_ResetLevelChallengeCount : NetworkPacket
{
	public make_C0520_ResetLevelChallengeCount() {}

	public static NetworkPacket Make(int levelID)
	{
		c2g.C_ResetLevelChallengeCount.data data = new c2g.C_ResetLevelChallengeCount.data();
		data.levelID = levelID;
		NetworkPacket packet = new make_C0520_ResetLevelChallengeCount();
		packet.Opcode = 0x05;
		packet.Subcode = 0x20;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_ResetLevelChallengeCount.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_ResetLevelChallengeCount.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
