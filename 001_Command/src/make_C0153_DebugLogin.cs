using System.Collections.Generic;
using RenreVio;

public class make_C0153_DebugLogin : NetworkPacket
{
	public make_C0153_DebugLogin() {}

	public static NetworkPacket Make(string userName, string pid, string loginPsw, string param)
	{
		c2g.C_DebugLogin.data data = new c2g.C_DebugLogin.data();
		data.userName = userName;
		data.pid = pid;
		data.loginPsw = loginPsw;
		data.param = param;
		NetworkPacket packet = new make_C0153_DebugLogin();
		packet.Opcode = 0x01;
		packet.Subcode = 0x53;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_DebugLogin.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_DebugLogin.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
