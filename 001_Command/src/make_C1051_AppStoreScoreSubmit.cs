using System.Collections.Generic;
using RenreVio;

public class make_C1051_AppStoreScoreSubmit : NetworkPacket
{
	public make_C1051_AppStoreScoreSubmit() {}

	public static NetworkPacket Make(core.ProtoEnum.AppStoreScoreType type)
	{
		c2g.C_AppStoreScoreSubmit.data data = new c2g.C_AppStoreScoreSubmit.data();
		data.type = type;
		NetworkPacket packet = new make_C1051_AppStoreScoreSubmit();
		packet.Opcode = 0x10;
		packet.Subcode = 0x51;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_AppStoreScoreSubmit.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_AppStoreScoreSubmit.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
