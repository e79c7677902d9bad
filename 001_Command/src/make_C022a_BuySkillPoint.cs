using System.Collections.Generic;
using RenreVio;

public class make_C022a_BuySkillPoint : NetworkPacket
{
	public make_C022a_BuySkillPoint() {}

	public static NetworkPacket Make(int action)
	{
		c2g.C_BuySkillPoint.data data = new c2g.C_BuySkillPoint.data();
		data.action = action;
		NetworkPacket packet = new make_C022a_BuySkillPoint();
		packet.Opcode = 0x02;
		packet.Subcode = 0x2a;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_BuySkillPoint.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_BuySkillPoint.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
