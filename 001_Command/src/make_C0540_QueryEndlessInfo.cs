using System.Collections.Generic;
using RenreVio;

public class make_C0540_QueryEndlessInfo : NetworkPacket
{
	public make_C0540_QueryEndlessInfo() {}

	public static NetworkPacket Make()
	{
		c2g.C_QueryEndlessInfo.data data = new c2g.C_QueryEndlessInfo.data();
		NetworkPacket packet = new make_C0540_QueryEndlessInfo();
		packet.Opcode = 0x05;
		packet.Subcode = 0x40;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryEndlessInfo.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryEndlessInfo.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
