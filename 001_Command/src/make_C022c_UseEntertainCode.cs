using System.Collections.Generic;
using RenreVio;

public class make_C022c_UseEntertainCode : NetworkPacket
{
	public make_C022c_UseEntertainCode() {}

	public static NetworkPacket Make(string code)
	{
		c2g.C_UseEntertainCode.data data = new c2g.C_UseEntertainCode.data();
		data.code = code;
		NetworkPacket packet = new make_C022c_UseEntertainCode();
		packet.Opcode = 0x02;
		packet.Subcode = 0x2c;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_UseEntertainCode.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_UseEntertainCode.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
