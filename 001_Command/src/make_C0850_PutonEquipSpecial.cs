using System.Collections.Generic;
using RenreVio;

public class make_C0850_PutonEquipSpecial : NetworkPacket
{
	public make_C0850_PutonEquipSpecial() {}

	public static NetworkPacket Make(long sid, long cardSid, int cellIndex)
	{
		c2g.C_PutonEquipSpecial.data data = new c2g.C_PutonEquipSpecial.data();
		data.sid = sid;
		data.cardSid = cardSid;
		data.cellIndex = cellIndex;
		NetworkPacket packet = new make_C0850_PutonEquipSpecial();
		packet.Opcode = 0x08;
		packet.Subcode = 0x50;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_PutonEquipSpecial.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_PutonEquipSpecial.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
