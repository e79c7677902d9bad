using System.Collections.Generic;
using RenreVio;

public class make_C0c7f_regPlayerPushInfo : NetworkPacket
{
	public make_C0c7f_regPlayerPushInfo() {}

	public static NetworkPacket Make(string serverKey, string regId)
	{
		c2g.C_regPlayerPushInfo.data data = new c2g.C_regPlayerPushInfo.data();
		data.serverKey = serverKey;
		data.regId = regId;
		NetworkPacket packet = new make_C0c7f_regPlayerPushInfo();
		packet.Opcode = 0x0c;
		packet.Subcode = 0x7f;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_regPlayerPushInfo.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_regPlayerPushInfo.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
