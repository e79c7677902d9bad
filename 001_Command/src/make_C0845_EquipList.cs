using System.Collections.Generic;
using RenreVio;

public class make_C0845_EquipList : NetworkPacket
{
	public make_C0845_EquipList() {}

	public static NetworkPacket Make()
	{
		c2g.C_EquipList.data data = new c2g.C_EquipList.data();
		NetworkPacket packet = new make_C0845_EquipList();
		packet.Opcode = 0x08;
		packet.Subcode = 0x45;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_EquipList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_EquipList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
