using System.Collections.Generic;
using RenreVio;

public class make_C0b06_BuyGridLimit : NetworkPacket
{
	public make_C0b06_BuyGridLimit() {}

	public static NetworkPacket Make(core.ProtoEnum.SettingType type)
	{
		c2g.C_BuyGridLimit.data data = new c2g.C_BuyGridLimit.data();
		data.type = type;
		NetworkPacket packet = new make_C0b06_BuyGridLimit();
		packet.Opcode = 0x0b;
		packet.Subcode = 0x06;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_BuyGridLimit.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_BuyGridLimit.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
