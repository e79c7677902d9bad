using System.Collections.Generic;
using RenreVio;

public class make_C0552_RefreshTrialChallengeCount : NetworkPacket
{
	public make_C0552_RefreshTrialChallengeCount() {}

	public static NetworkPacket Make(int type, int refresh)
	{
		c2g.C_RefreshTrialChallengeCount.data data = new c2g.C_RefreshTrialChallengeCount.data();
		data.type = type;
		data.refresh = refresh;
		NetworkPacket packet = new make_C0552_RefreshTrialChallengeCount();
		packet.Opcode = 0x05;
		packet.Subcode = 0x52;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_RefreshTrialChallengeCount.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_RefreshTrialChallengeCount.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
