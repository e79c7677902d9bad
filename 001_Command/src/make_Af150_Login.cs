using System.Collections.Generic;
using RenreVio;

public class make_Af150_Login : NetworkPacket
{
	public make_Af150_Login() {}

	public static NetworkPacket Make(string username, string authcode, string hostname, string mac, string platfrom, string chargePlatform, string clientIP, string nation)
	{
		c2a.A_Login.data data = new c2a.A_Login.data();
		data.username = username;
		data.authcode = authcode;
		data.hostname = hostname;
		data.mac = mac;
		data.platfrom = platfrom;
		data.chargePlatform = chargePlatform;
		data.clientIP = clientIP;
		data.nation = nation;
		NetworkPacket packet = new make_Af150_Login();
		packet.Opcode = 0xf1;
		packet.Subcode = 0x50;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2a.A_Login.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2a.A_Login.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
