using System.Collections.Generic;
using RenreVio;

public class make_C0b03_RenamePlayer : NetworkPacket
{
	public make_C0b03_RenamePlayer() {}

	public static NetworkPacket Make(string newName)
	{
		c2g.C_RenamePlayer.data data = new c2g.C_RenamePlayer.data();
		data.newName = newName;
		NetworkPacket packet = new make_C0b03_RenamePlayer();
		packet.Opcode = 0x0b;
		packet.Subcode = 0x03;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_RenamePlayer.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_RenamePlayer.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
