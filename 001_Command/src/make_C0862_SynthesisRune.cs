using System.Collections.Generic;
using RenreVio;

public class make_C0862_SynthesisRune : NetworkPacket
{
	public make_C0862_SynthesisRune() {}

	public static NetworkPacket Make(int runeId, int count)
	{
		c2g.C_SynthesisRune.data data = new c2g.C_SynthesisRune.data();
		data.runeId = runeId;
		data.count = count;
		NetworkPacket packet = new make_C0862_SynthesisRune();
		packet.Opcode = 0x08;
		packet.Subcode = 0x62;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_SynthesisRune.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_SynthesisRune.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
