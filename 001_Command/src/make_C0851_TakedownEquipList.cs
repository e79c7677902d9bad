using System.Collections.Generic;
using RenreVio;

public class make_C0851_TakedownEquipList : NetworkPacket
{
	public make_C0851_TakedownEquipList() {}

	public static NetworkPacket Make(List<long> sidList)
	{
		c2g.C_TakedownEquipList.data data = new c2g.C_TakedownEquipList.data();
		data.sidList.AddRange(sidList);
		NetworkPacket packet = new make_C0851_TakedownEquipList();
		packet.Opcode = 0x08;
		packet.Subcode = 0x51;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_TakedownEquipList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_TakedownEquipList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
