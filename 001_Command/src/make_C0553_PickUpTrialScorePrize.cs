using System.Collections.Generic;
using RenreVio;

public class make_C0553_PickUpTrialScorePrize : NetworkPacket
{
	public make_C0553_PickUpTrialScorePrize() {}

	public static NetworkPacket Make(int type, List<int> idList)
	{
		c2g.C_PickUpTrialScorePrize.data data = new c2g.C_PickUpTrialScorePrize.data();
		data.type = type;
		data.idList.AddRange(idList);
		NetworkPacket packet = new make_C0553_PickUpTrialScorePrize();
		packet.Opcode = 0x05;
		packet.Subcode = 0x53;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_PickUpTrialScorePrize.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_PickUpTrialScorePrize.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
