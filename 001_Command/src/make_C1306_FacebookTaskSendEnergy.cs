using System.Collections.Generic;
using RenreVio;

public class make_C1306_FacebookTaskSendEnergy : NetworkPacket
{
	public make_C1306_FacebookTaskSendEnergy() {}

	public static NetworkPacket Make(List<string> friendIds)
	{
		c2g.C_FacebookTaskSendEnergy.data data = new c2g.C_FacebookTaskSendEnergy.data();
		data.friendIds.AddRange(friendIds);
		NetworkPacket packet = new make_C1306_FacebookTaskSendEnergy();
		packet.Opcode = 0x13;
		packet.Subcode = 0x06;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_FacebookTaskSendEnergy.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_FacebookTaskSendEnergy.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
