using System.Collections.Generic;
using RenreVio;

public class make_C0864_CardQualityUpWithRune : NetworkPacket
{
	public make_C0864_CardQualityUpWithRune() {}

	public static NetworkPacket Make(long sId)
	{
		c2g.C_CardQualityUpWithRune.data data = new c2g.C_CardQualityUpWithRune.data();
		data.sId = sId;
		NetworkPacket packet = new make_C0864_CardQualityUpWithRune();
		packet.Opcode = 0x08;
		packet.Subcode = 0x64;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_CardQualityUpWithRune.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_CardQualityUpWithRune.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
