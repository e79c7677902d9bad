using System.Collections.Generic;
using RenreVio;

public class make_C0201_RoleList : NetworkPacket
{
	public make_C0201_RoleList() {}

	public static NetworkPacket Make(string account)
	{
		c2g.C_RoleList.data data = new c2g.C_RoleList.data();
		data.account = account;
		NetworkPacket packet = new make_C0201_RoleList();
		packet.Opcode = 0x02;
		packet.Subcode = 0x01;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_RoleList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_RoleList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
