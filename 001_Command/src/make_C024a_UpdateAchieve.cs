using System.Collections.Generic;
using RenreVio;

public class make_C024a_UpdateAchieve : NetworkPacket
{
	public make_C024a_UpdateAchieve() {}

	public static NetworkPacket Make(int achieveId)
	{
		c2g.C_UpdateAchieve.data data = new c2g.C_UpdateAchieve.data();
		data.achieveId = achieveId;
		NetworkPacket packet = new make_C024a_UpdateAchieve();
		packet.Opcode = 0x02;
		packet.Subcode = 0x4a;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_UpdateAchieve.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_UpdateAchieve.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
