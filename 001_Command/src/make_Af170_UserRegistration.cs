using System.Collections.Generic;
using RenreVio;

public class make_Af170_UserRegistration : NetworkPacket
{
	public make_Af170_UserRegistration() {}

	public static NetworkPacket Make(string username, string authcode, string hostname, string mac)
	{
		c2a.A_UserRegistration.data data = new c2a.A_UserRegistration.data();
		data.username = username;
		data.authcode = authcode;
		data.hostname = hostname;
		data.mac = mac;
		NetworkPacket packet = new make_Af170_UserRegistration();
		packet.Opcode = 0xf1;
		packet.Subcode = 0x70;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2a.A_UserRegistration.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2a.A_UserRegistration.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
