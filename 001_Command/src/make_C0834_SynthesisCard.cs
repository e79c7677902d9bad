using System.Collections.Generic;
using RenreVio;

public class make_C0834_SynthesisCard : NetworkPacket
{
	public make_C0834_SynthesisCard() {}

	public static NetworkPacket Make(int chipID, int count)
	{
		c2g.C_SynthesisCard.data data = new c2g.C_SynthesisCard.data();
		data.chipID = chipID;
		data.count = count;
		NetworkPacket packet = new make_C0834_SynthesisCard();
		packet.Opcode = 0x08;
		packet.Subcode = 0x34;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_SynthesisCard.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_SynthesisCard.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
