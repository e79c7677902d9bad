using System.Collections.Generic;
using RenreVio;

public class make_C0912_QueryStoreRefreshInfo : NetworkPacket
{
	public make_C0912_QueryStoreRefreshInfo() {}

	public static NetworkPacket Make(int storeType)
	{
		c2g.C_QueryStoreRefreshInfo.data data = new c2g.C_QueryStoreRefreshInfo.data();
		data.storeType = storeType;
		NetworkPacket packet = new make_C0912_QueryStoreRefreshInfo();
		packet.Opcode = 0x09;
		packet.Subcode = 0x12;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_QueryStoreRefreshInfo.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_QueryStoreRefreshInfo.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
