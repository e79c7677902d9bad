using System.Collections.Generic;
using RenreVio;

public class make_C0970_CrystalGoodsList : NetworkPacket
{
	public make_C0970_CrystalGoodsList() {}

	public static NetworkPacket Make(string chargePlatform)
	{
		c2g.C_CrystalGoodsList.data data = new c2g.C_CrystalGoodsList.data();
		data.chargePlatform = chargePlatform;
		NetworkPacket packet = new make_C0970_CrystalGoodsList();
		packet.Opcode = 0x09;
		packet.Subcode = 0x70;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_CrystalGoodsList.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_CrystalGoodsList.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
