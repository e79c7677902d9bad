using System.Collections.Generic;
using RenreVio;

public class make_C0846_SynthesisEquip : NetworkPacket
{
	public make_C0846_SynthesisEquip() {}

	public static NetworkPacket Make(int refid, int count)
	{
		c2g.C_SynthesisEquip.data data = new c2g.C_SynthesisEquip.data();
		data.refid = refid;
		data.count = count;
		NetworkPacket packet = new make_C0846_SynthesisEquip();
		packet.Opcode = 0x08;
		packet.Subcode = 0x46;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_SynthesisEquip.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_SynthesisEquip.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
