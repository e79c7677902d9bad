using System.Collections.Generic;
using RenreVio;

public class make_C0811_EquipchipList : NetworkPacket
{
	public make_C0811_EquipchipList() {}

	public static NetworkPacket Make()
	{
		c2g.C_EquipchipList.data data = new c2g.C_EquipchipList.data();
		NetworkPacket packet = new make_C0811_EquipchipList();
		packet.Opcode = 0x08;
		packet.Subcode = 0x11;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_EquipchipList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_EquipchipList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
