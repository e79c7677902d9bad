using System.Collections.Generic;
using RenreVio;

public class make_C0248_PickUpTaskPrize : NetworkPacket
{
	public make_C0248_PickUpTaskPrize() {}

	public static NetworkPacket Make(int taskID)
	{
		c2g.C_PickUpTaskPrize.data data = new c2g.C_PickUpTaskPrize.data();
		data.taskID = taskID;
		NetworkPacket packet = new make_C0248_PickUpTaskPrize();
		packet.Opcode = 0x02;
		packet.Subcode = 0x48;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_PickUpTaskPrize.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_PickUpTaskPrize.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
