using System.Collections.Generic;
using RenreVio;

public class make_C0505_EnterLevel : NetworkPacket
{
	public make_C0505_EnterLevel() {}

	public static NetworkPacket Make(int levelID)
	{
		c2g.C_EnterLevel.data data = new c2g.C_EnterLevel.data();
		data.levelID = levelID;
		NetworkPacket packet = new make_C0505_EnterLevel();
		packet.Opcode = 0x05;
		packet.Subcode = 0x05;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_EnterLevel.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_EnterLevel.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
