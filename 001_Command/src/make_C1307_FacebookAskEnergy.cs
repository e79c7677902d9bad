using System.Collections.Generic;
using RenreVio;

public class make_C1307_FacebookAskEnergy : NetworkPacket
{
	public make_C1307_FacebookAskEnergy() {}

	public static NetworkPacket Make(List<string> friendIds)
	{
		c2g.C_FacebookAskEnergy.data data = new c2g.C_FacebookAskEnergy.data();
		data.friendIds.AddRange(friendIds);
		NetworkPacket packet = new make_C1307_FacebookAskEnergy();
		packet.Opcode = 0x13;
		packet.Subcode = 0x07;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_FacebookAskEnergy.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_FacebookAskEnergy.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
