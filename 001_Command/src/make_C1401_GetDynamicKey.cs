using System.Collections.Generic;
using RenreVio;

public class make_C1401_GetDynamicKey : NetworkPacket
{
	public make_C1401_GetDynamicKey() {}

	public static NetworkPacket Make()
	{
		c2g.C_GetDynamicKey.data data = new c2g.C_GetDynamicKey.data();
		NetworkPacket packet = new make_C1401_GetDynamicKey();
		packet.Opcode = 0x14;
		packet.Subcode = 0x01;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GetDynamicKey.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GetDynamicKey.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
