using System.Collections.Generic;
using RenreVio;

public class make_C021a_SaveClientGuide : NetworkPacket
{
	public make_C021a_SaveClientGuide() {}

	public static NetworkPacket Make(int curGroup, string finishIds, string triggerIds)
	{
		c2g.C_SaveClientGuide.data data = new c2g.C_SaveClientGuide.data();
		data.curGroup = curGroup;
		data.finishIds = finishIds;
		data.triggerIds = triggerIds;
		NetworkPacket packet = new make_C021a_SaveClientGuide();
		packet.Opcode = 0x02;
		packet.Subcode = 0x1a;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_SaveClientGuide.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_SaveClientGuide.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
