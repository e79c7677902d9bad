using System.Collections.Generic;
using RenreVio;

public class make_C0981_tryBuyCrystalForTencent : NetworkPacket
{
	public make_C0981_tryBuyCrystalForTencent() {}

	public static NetworkPacket Make(int goodsID, string sessionID, string sessionType, string openid, string openkey, string payToken, string pf, string pfkey, string appid, string appkey, int money)
	{
		c2g.C_tryBuyCrystalForTencent.data data = new c2g.C_tryBuyCrystalForTencent.data();
		data.goodsID = goodsID;
		data.sessionID = sessionID;
		data.sessionType = sessionType;
		data.openid = openid;
		data.openkey = openkey;
		data.payToken = payToken;
		data.pf = pf;
		data.pfkey = pfkey;
		data.appid = appid;
		data.appkey = appkey;
		data.money = money;
		NetworkPacket packet = new make_C0981_tryBuyCrystalForTencent();
		packet.Opcode = 0x09;
		packet.Subcode = 0x81;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_tryBuyCrystalForTencent.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_tryBuyCrystalForTencent.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
