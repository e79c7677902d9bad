using System.Collections.Generic;
using RenreVio;

public class make_C1101_QueryDBConstGame : NetworkPacket
{
	public make_C1101_QueryDBConstGame() {}

	public static NetworkPacket Make(int version)
	{
		c2g.C_QueryDBConstGame.data data = new c2g.C_QueryDBConstGame.data();
		data.version = version;
		NetworkPacket packet = new make_C1101_QueryDBConstGame();
		packet.Opcode = 0x11;
		packet.Subcode = 0x01;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryDBConstGame.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryDBConstGame.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
