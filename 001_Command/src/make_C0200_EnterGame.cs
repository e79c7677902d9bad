using System.Collections.Generic;
using RenreVio;

public class make_C0200_EnterGame : NetworkPacket
{
	public make_C0200_EnterGame() {}

	public static NetworkPacket Make(string username, int uid, string sessionCode, string denvo, string os, string platform, string version, string device)
	{
		c2g.C_EnterGame.data data = new c2g.C_EnterGame.data();
		data.username = username;
		data.uid = uid;
		data.sessionCode = sessionCode;
		data.denvo = denvo;
		data.os = os;
		data.platform = platform;
		data.version = version;
		data.device = device;
		NetworkPacket packet = new make_C0200_EnterGame();
		packet.Opcode = 0x02;
		packet.Subcode = 0x00;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_EnterGame.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_EnterGame.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
