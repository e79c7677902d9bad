using System.Collections.Generic;
using RenreVio;

public class make_Af152_AccountMoveIn : NetworkPacket
{
	public make_Af152_AccountMoveIn() {}

	public static NetworkPacket Make(string account, string pwd)
	{
		c2a.A_AccountMoveIn.data data = new c2a.A_AccountMoveIn.data();
		data.account = account;
		data.pwd = pwd;
		NetworkPacket packet = new make_Af152_AccountMoveIn();
		packet.Opcode = 0xf1;
		packet.Subcode = 0x52;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2a.A_AccountMoveIn.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2a.A_AccountMoveIn.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
