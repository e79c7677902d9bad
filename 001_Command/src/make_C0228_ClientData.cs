using System.Collections.Generic;
using RenreVio;

public class make_C0228_ClientData : NetworkPacket
{
	public make_C0228_ClientData() {}

	public static NetworkPacket Make(long cId, int idx)
	{
		c2g.C_ClientData.data data = new c2g.C_ClientData.data();
		data.cId = cId;
		data.idx = idx;
		NetworkPacket packet = new make_C0228_ClientData();
		packet.Opcode = 0x02;
		packet.Subcode = 0x28;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_ClientData.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_ClientData.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
