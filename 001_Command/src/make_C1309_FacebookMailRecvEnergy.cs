using System.Collections.Generic;
using RenreVio;

public class make_C1309_FacebookMailRecvEnergy : NetworkPacket
{
	public make_C1309_FacebookMailRecvEnergy() {}

	public static NetworkPacket Make(long sid)
	{
		c2g.C_FacebookMailRecvEnergy.data data = new c2g.C_FacebookMailRecvEnergy.data();
		data.sid = sid;
		NetworkPacket packet = new make_C1309_FacebookMailRecvEnergy();
		packet.Opcode = 0x13;
		packet.Subcode = 0x09;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_FacebookMailRecvEnergy.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_FacebookMailRecvEnergy.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
