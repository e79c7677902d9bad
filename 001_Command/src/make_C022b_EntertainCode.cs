using System.Collections.Generic;
using RenreVio;

public class make_C022b_EntertainCode : NetworkPacket
{
	public make_C022b_EntertainCode() {}

	public static NetworkPacket Make()
	{
		c2g.C_EntertainCode.data data = new c2g.C_EntertainCode.data();
		NetworkPacket packet = new make_C022b_EntertainCode();
		packet.Opcode = 0x02;
		packet.Subcode = 0x2b;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_EntertainCode.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_EntertainCode.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
