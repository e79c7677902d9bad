using System.Collections.Generic;
using RenreVio;

public class make_C0229_UpdateClientData : NetworkPacket
{
	public make_C0229_UpdateClientData() {}

	public static NetworkPacket Make(long cId, int idx, string value)
	{
		c2g.C_UpdateClientData.data data = new c2g.C_UpdateClientData.data();
		data.cId = cId;
		data.idx = idx;
		data.value = value;
		NetworkPacket packet = new make_C0229_UpdateClientData();
		packet.Opcode = 0x02;
		packet.Subcode = 0x29;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_UpdateClientData.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_UpdateClientData.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
