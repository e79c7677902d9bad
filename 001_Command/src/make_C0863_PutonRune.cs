using System.Collections.Generic;
using RenreVio;

public class make_C0863_PutonRune : NetworkPacket
{
	public make_C0863_PutonRune() {}

	public static NetworkPacket Make(long cardSid, int runeId, int index)
	{
		c2g.C_PutonRune.data data = new c2g.C_PutonRune.data();
		data.cardSid = cardSid;
		data.runeId = runeId;
		data.index = index;
		NetworkPacket packet = new make_C0863_PutonRune();
		packet.Opcode = 0x08;
		packet.Subcode = 0x63;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_PutonRune.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_PutonRune.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
