using System.Collections.Generic;
using RenreVio;

public class make_C0215_Chat : NetworkPacket
{
	public make_C0215_Chat() {}

	public static NetworkPacket Make(core.ProtoEnum.ChatType chatType, string content, long toCId, string toPlayerName, int channel)
	{
		c2g.C_Chat.data data = new c2g.C_Chat.data();
		data.chatType = chatType;
		data.content = content;
		data.toCId = toCId;
		data.toPlayerName = toPlayerName;
		data.channel = channel;
		NetworkPacket packet = new make_C0215_Chat();
		packet.Opcode = 0x02;
		packet.Subcode = 0x15;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_Chat.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_Chat.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
