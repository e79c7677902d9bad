using System.Collections.Generic;
using RenreVio;

public class make_C0512_CleanSweeping : NetworkPacket
{
	public make_C0512_CleanSweeping() {}

	public static NetworkPacket Make(int levelID, int count)
	{
		c2g.C_CleanSweeping.data data = new c2g.C_CleanSweeping.data();
		data.levelID = levelID;
		data.count = count;
		NetworkPacket packet = new make_C0512_CleanSweeping();
		packet.Opcode = 0x05;
		packet.Subcode = 0x12;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_CleanSweeping.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_CleanSweeping.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
