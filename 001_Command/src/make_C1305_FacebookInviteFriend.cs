using System.Collections.Generic;
using RenreVio;

public class make_C1305_FacebookInviteFriend : NetworkPacket
{
	public make_C1305_FacebookInviteFriend() {}

	public static NetworkPacket Make(int count, List<string> friendIds)
	{
		c2g.C_FacebookInviteFriend.data data = new c2g.C_FacebookInviteFriend.data();
		data.count = count;
		data.friendIds.AddRange(friendIds);
		NetworkPacket packet = new make_C1305_FacebookInviteFriend();
		packet.Opcode = 0x13;
		packet.Subcode = 0x05;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_FacebookInviteFriend.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_FacebookInviteFriend.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
