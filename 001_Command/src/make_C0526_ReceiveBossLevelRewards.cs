using System.Collections.Generic;
using RenreVio;

public class make_C0526_ReceiveBossLevelRewards : NetworkPacket
{
	public make_C0526_ReceiveBossLevelRewards() {}

	public static NetworkPacket Make(int sid)
	{
		c2g.C_ReceiveBossLevelRewards.data data = new c2g.C_ReceiveBossLevelRewards.data();
		data.sid = sid;
		NetworkPacket packet = new make_C0526_ReceiveBossLevelRewards();
		packet.Opcode = 0x05;
		packet.Subcode = 0x26;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_ReceiveBossLevelRewards.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_ReceiveBossLevelRewards.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
