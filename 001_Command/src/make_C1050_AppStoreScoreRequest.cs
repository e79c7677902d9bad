using System.Collections.Generic;
using RenreVio;

public class make_C1050_AppStoreScoreRequest : NetworkPacket
{
	public make_C1050_AppStoreScoreRequest() {}

	public static NetworkPacket Make()
	{
		c2g.C_AppStoreScoreRequest.data data = new c2g.C_AppStoreScoreRequest.data();
		NetworkPacket packet = new make_C1050_AppStoreScoreRequest();
		packet.Opcode = 0x10;
		packet.Subcode = 0x50;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_AppStoreScoreRequest.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_AppStoreScoreRequest.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
