using System.Collections.Generic;
using RenreVio;

public class make_C0412_QuerySpecialMoneyRefreshInfo : NetworkPacket
{
	public make_C0412_QuerySpecialMoneyRefreshInfo() {}

	public static NetworkPacket Make(core.ProtoEnum.MoneyRefreshType refreshType)
	{
		c2g.C_QuerySpecialMoneyRefreshInfo.data data = new c2g.C_QuerySpecialMoneyRefreshInfo.data();
		data.refreshType = refreshType;
		NetworkPacket packet = new make_C0412_QuerySpecialMoneyRefreshInfo();
		packet.Opcode = 0x04;
		packet.Subcode = 0x12;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QuerySpecialMoneyRefreshInfo.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QuerySpecialMoneyRefreshInfo.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
