using System.Collections.Generic;
using RenreVio;

public class make_C0b02_ChangePlayerIcon : NetworkPacket
{
	public make_C0b02_ChangePlayerIcon() {}

	public static NetworkPacket Make(int refCardID)
	{
		c2g.C_ChangePlayerIcon.data data = new c2g.C_ChangePlayerIcon.data();
		data.refCardID = refCardID;
		NetworkPacket packet = new make_C0b02_ChangePlayerIcon();
		packet.Opcode = 0x0b;
		packet.Subcode = 0x02;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_ChangePlayerIcon.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_ChangePlayerIcon.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
