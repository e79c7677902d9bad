using System.Collections.Generic;
using RenreVio;

public class make_C0831_CardchipList : NetworkPacket
{
	public make_C0831_CardchipList() {}

	public static NetworkPacket Make()
	{
		c2g.C_CardchipList.data data = new c2g.C_CardchipList.data();
		NetworkPacket packet = new make_C0831_CardchipList();
		packet.Opcode = 0x08;
		packet.Subcode = 0x31;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_CardchipList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_CardchipList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
