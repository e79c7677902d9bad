using System.Collections.Generic;
using RenreVio;

public class make_C0202_CreateRole : NetworkPacket
{
	public make_C0202_CreateRole() {}

	public static NetworkPacket Make(string name, int selectCard)
	{
		c2g.C_CreateRole.data data = new c2g.C_CreateRole.data();
		data.name = name;
		data.selectCard = selectCard;
		NetworkPacket packet = new make_C0202_CreateRole();
		packet.Opcode = 0x02;
		packet.Subcode = 0x02;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_CreateRole.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_CreateRole.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
