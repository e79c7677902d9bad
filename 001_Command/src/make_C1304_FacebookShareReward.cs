using System.Collections.Generic;
using RenreVio;

public class make_C1304_FacebookShareReward : NetworkPacket
{
	public make_C1304_FacebookShareReward() {}

	public static NetworkPacket Make(int faceBookRewardID)
	{
		c2g.C_FacebookShareReward.data data = new c2g.C_FacebookShareReward.data();
		data.faceBookRewardID = faceBookRewardID;
		NetworkPacket packet = new make_C1304_FacebookShareReward();
		packet.Opcode = 0x13;
		packet.Subcode = 0x04;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_FacebookShareReward.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_FacebookShareReward.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
