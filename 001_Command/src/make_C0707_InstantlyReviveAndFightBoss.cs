using System.Collections.Generic;
using RenreVio;

public class make_C0707_InstantlyReviveAndFightBoss : NetworkPacket
{
	public make_C0707_InstantlyReviveAndFightBoss() {}

	public static NetworkPacket Make(bool payCrystal, bool mass, bool checkVip)
	{
		c2g.C_InstantlyReviveAndFightBoss.data data = new c2g.C_InstantlyReviveAndFightBoss.data();
		data.payCrystal = payCrystal;
		data.mass = mass;
		data.checkVip = checkVip;
		NetworkPacket packet = new make_C0707_InstantlyReviveAndFightBoss();
		packet.Opcode = 0x07;
		packet.Subcode = 0x07;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_InstantlyReviveAndFightBoss.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_InstantlyReviveAndFightBoss.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
