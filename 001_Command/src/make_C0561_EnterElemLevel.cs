using System.Collections.Generic;
using RenreVio;

public class make_C0561_EnterElemLevel : NetworkPacket
{
	public make_C0561_EnterElemLevel() {}

	public static NetworkPacket Make(int id)
	{
		c2g.C_EnterElemLevel.data data = new c2g.C_EnterElemLevel.data();
		data.id = id;
		NetworkPacket packet = new make_C0561_EnterElemLevel();
		packet.Opcode = 0x05;
		packet.Subcode = 0x61;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_EnterElemLevel.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_EnterElemLevel.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
