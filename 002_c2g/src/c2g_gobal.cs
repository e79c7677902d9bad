/*
 * Builds the two outgoing Facebook packets under opcode 19. The daily share sends a message with
 * no fields at subcode 0, and the account bind carries the given fbId at subcode 1. Each message
 * is serialized into the packet's RawDataStream, and errors are swallowed.
 */
using UnityEngine;
using ProtoBuf;
using RenreVio;

/// <summary>
/// Facebook 每日分享。
/// </summary>
public class make_C1300_FacebookShareDaily : NetworkPacket
{
	public make_C1300_FacebookShareDaily()
	{
	}
	
	public static NetworkPacket Make()
	{
		c2g.C_FacebookShareDaily.data d = new c2g.C_FacebookShareDaily.data();
		
		NetworkPacket res = new make_C1300_FacebookShareDaily();
		res.Opcode = 19;
		res.Subcode = 0;
        res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_FacebookShareDaily.data");
		try { Serializer.Serialize<c2g.C_FacebookShareDaily.data>(res.RawDataStream, d); }
		catch { }
		
		return res;
	}
}


/// <summary>
/// Facebook 账号绑定。
/// </summary>
public class make_C1301_FacebookAccountBind : NetworkPacket
{
	public make_C1301_FacebookAccountBind()
	{
	}
	
	public static NetworkPacket Make(string fbId)
	{
		c2g.C_FacebookAccountBind.data d = new c2g.C_FacebookAccountBind.data();
		// fbId is stored as passed; no format or empty check is made here.
		d.fbId = fbId;
		
		NetworkPacket res = new make_C1301_FacebookAccountBind();
		res.Opcode = 19;
		res.Subcode = 1;
        res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_FacebookAccountBind.data");
		try { Serializer.Serialize<c2g.C_FacebookAccountBind.data>(res.RawDataStream, d); }
		catch { }
		
		return res;
	}
}
