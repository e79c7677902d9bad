using System.Collections.Generic;
using RenreVio;

public class make_C0249_LoadAchieveList : NetworkPacket
{
	public make_C0249_LoadAchieveList() {}

	public static NetworkPacket Make()
	{
		c2g.C_LoadAchieveList.data data = new c2g.C_LoadAchieveList.data();
		NetworkPacket packet = new make_C0249_LoadAchieveList();
		packet.Opcode = 0x02;
		packet.Subcode = 0x49;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_LoadAchieveList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_LoadAchieveList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
