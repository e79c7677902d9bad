using System.Collections.Generic;
using RenreVio;

public class make_C1022_ChgMemberJob : NetworkPacket
{
	public make_C1022_ChgMemberJob() {}

	public static NetworkPacket Make(int cid, int destJob)
	{
		c2g.C_ChgMemberJob.data data = new c2g.C_ChgMemberJob.data();
		data.cid = cid;
		data.destJob = destJob;
		NetworkPacket packet = new make_C1022_ChgMemberJob();
		packet.Opcode = 0x10;
		packet.Subcode = 0x22;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_ChgMemberJob.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_ChgMemberJob.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
