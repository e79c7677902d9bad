using System.Collections.Generic;
using RenreVio;

public class make_C1402_SendAppSign : NetworkPacket
{
	public make_C1402_SendAppSign() {}

	public static NetworkPacket Make(int userId, string userName, string chargePlatform, string appSign, string checkSign)
	{
		c2g.C_SendAppSign.data data = new c2g.C_SendAppSign.data();
		data.userId = userId;
		data.userName = userName;
		data.chargePlatform = chargePlatform;
		data.appSign = appSign;
		data.checkSign = checkSign;
		NetworkPacket packet = new make_C1402_SendAppSign();
		packet.Opcode = 0x14;
		packet.Subcode = 0x02;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_SendAppSign.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_SendAppSign.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
