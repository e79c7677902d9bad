using System.Collections.Generic;
using RenreVio;

public class make_C0501_LevelProgressList : NetworkPacket
{
	public make_C0501_LevelProgressList() {}

	public static NetworkPacket Make()
	{
		c2g.C_LevelProgressList.data data = new c2g.C_LevelProgressList.data();
		NetworkPacket packet = new make_C0501_LevelProgressList();
		packet.Opcode = 0x05;
		packet.Subcode = 0x01;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_LevelProgressList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_LevelProgressList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
