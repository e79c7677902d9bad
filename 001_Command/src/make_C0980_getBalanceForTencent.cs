using System.Collections.Generic;
using RenreVio;

public class make_C0980_getBalanceForTencent : NetworkPacket
{
	public make_C0980_getBalanceForTencent() {}

	public static NetworkPacket Make(string sessionID, string sessionType, string openid, string openkey, string payToken, string pf, string pfkey, string appid, string appkey, int showRechargeRes)
	{
		c2g.C_getBalanceForTencent.data data = new c2g.C_getBalanceForTencent.data();
		data.sessionID = sessionID;
		data.sessionType = sessionType;
		data.openid = openid;
		data.openkey = openkey;
		data.payToken = payToken;
		data.pf = pf;
		data.pfkey = pfkey;
		data.appid = appid;
		data.appkey = appkey;
		data.showRechargeRes = showRechargeRes;
		NetworkPacket packet = new make_C0980_getBalanceForTencent();
		packet.Opcode = 0x09;
		packet.Subcode = 0x80;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_getBalanceForTencent.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_getBalanceForTencent.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
