using System.Collections.Generic;
using RenreVio;

public class make_C0550_EnterTrialLevel : NetworkPacket
{
	public make_C0550_EnterTrialLevel() {}

	public static NetworkPacket Make(int trialLevelType, int diffculty)
	{
		c2g.C_EnterTrialLevel.data data = new c2g.C_EnterTrialLevel.data();
		data.trialLevelType = trialLevelType;
		data.diffculty = diffculty;
		NetworkPacket packet = new make_C0550_EnterTrialLevel();
		packet.Opcode = 0x05;
		packet.Subcode = 0x50;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_EnterTrialLevel.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_EnterTrialLevel.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
