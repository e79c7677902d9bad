using System.Collections.Generic;
using RenreVio;

public class make_C0c85_TreasureActivityPanel : NetworkPacket
{
	public make_C0c85_TreasureActivityPanel() {}

	public static NetworkPacket Make()
	{
		c2g.C_TreasureActivityPanel.data data = new c2g.C_TreasureActivityPanel.data();
		NetworkPacket packet = new make_C0c85_TreasureActivityPanel();
		packet.Opcode = 0x0c;
		packet.Subcode = 0x85;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_TreasureActivityPanel.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_TreasureActivityPanel.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
