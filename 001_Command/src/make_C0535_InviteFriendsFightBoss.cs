using System.Collections.Generic;
using RenreVio;

public class make_C0535_InviteFriendsFightBoss : NetworkPacket
{
	public make_C0535_InviteFriendsFightBoss() {}

	public static NetworkPacket Make(int sid)
	{
		c2g.C_InviteFriendsFightBoss.data data = new c2g.C_InviteFriendsFightBoss.data();
		data.sid = sid;
		NetworkPacket packet = new make_C0535_InviteFriendsFightBoss();
		packet.Opcode = 0x05;
		packet.Subcode = 0x35;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_InviteFriendsFightBoss.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_InviteFriendsFightBoss.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
