using System.Collections.Generic;
using RenreVio;

public class make_C054a_ResetEndlessLevel : NetworkPacket
{
	public make_C054a_ResetEndlessLevel() {}

	public static NetworkPacket Make()
	{
		c2g.C_ResetEndlessLevel.data data = new c2g.C_ResetEndlessLevel.data();
		NetworkPacket packet = new make_C054a_ResetEndlessLevel();
		packet.Opcode = 0x05;
		packet.Subcode = 0x4a;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_ResetEndlessLevel.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_ResetEndlessLevel.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
