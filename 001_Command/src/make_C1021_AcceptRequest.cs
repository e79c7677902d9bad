using System.Collections.Generic;
using RenreVio;

public class make_C1021_AcceptRequest : NetworkPacket
{
	public make_C1021_AcceptRequest() {}

	public static NetworkPacket Make(int playerId, bool pass)
	{
		c2g.C_AcceptRequest.data data = new c2g.C_AcceptRequest.data();
		data.playerId = playerId;
		data.pass = pass;
		NetworkPacket packet = new make_C1021_AcceptRequest();
		packet.Opcode = 0x10;
		packet.Subcode = 0x21;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_AcceptRequest.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_AcceptRequest.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
