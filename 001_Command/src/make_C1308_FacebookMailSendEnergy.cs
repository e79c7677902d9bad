using System.Collections.Generic;
using RenreVio;

public class make_C1308_FacebookMailSendEnergy : NetworkPacket
{
	public make_C1308_FacebookMailSendEnergy() {}

	public static NetworkPacket Make(long sid)
	{
		c2g.C_FacebookMailSendEnergy.data data = new c2g.C_FacebookMailSendEnergy.data();
		data.sid = sid;
		NetworkPacket packet = new make_C1308_FacebookMailSendEnergy();
		packet.Opcode = 0x13;
		packet.Subcode = 0x08;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_FacebookMailSendEnergy.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_FacebookMailSendEnergy.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
