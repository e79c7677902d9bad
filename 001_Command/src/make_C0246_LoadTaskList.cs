using System.Collections.Generic;
using RenreVio;

public class make_C0246_LoadTaskList : NetworkPacket
{
	public make_C0246_LoadTaskList() {}

	public static NetworkPacket Make()
	{
		c2g.C_LoadTaskList.data data = new c2g.C_LoadTaskList.data();
		NetworkPacket packet = new make_C0246_LoadTaskList();
		packet.Opcode = 0x02;
		packet.Subcode = 0x46;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_LoadTaskList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_LoadTaskList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
