using System.Collections.Generic;
using RenreVio;

public class make_C0103_GMCmd : NetworkPacket
{
	public make_C0103_GMCmd() {}

	public static NetworkPacket Make(string cheat)
	{
		c2g.C_GMCmd.data data = new c2g.C_GMCmd.data();
		data.cheat = cheat;
		NetworkPacket packet = new make_C0103_GMCmd();
		packet.Opcode = 0x01;
		packet.Subcode = 0x03;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_GMCmd.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_GMCmd.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
