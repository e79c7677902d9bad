using System.Collections.Generic;
using RenreVio;

public class make_Af160_UsernameCheck : NetworkPacket
{
	public make_Af160_UsernameCheck() {}

	public static NetworkPacket Make(string username)
	{
		c2a.A_UsernameCheck.data data = new c2a.A_UsernameCheck.data();
		data.username = username;
		NetworkPacket packet = new make_Af160_UsernameCheck();
		packet.Opcode = 0xf1;
		packet.Subcode = 0x60;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2a.A_UsernameCheck.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2a.A_UsernameCheck.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
