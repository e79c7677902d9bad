using System.Collections.Generic;
using RenreVio;

public class make_C1099_EncryptedData : NetworkPacket
{
	public make_C1099_EncryptedData() {}

	public static NetworkPacket Make(core.EncryptedData.data encryptedData)
	{
		c2g.C_EncryptedData.data data = new c2g.C_EncryptedData.data();
		data.content = encryptedData.content;
		NetworkPacket packet = new make_C1099_EncryptedData();
		packet.Opcode = 0x10;
		packet.Subcode = 0x99;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_EncryptedData.data");
#endif
		try
		{
			ProtoBuf.Serializer.Serialize<c2g.C_EncryptedData.data>(packet.RawDataStream, data);
		}
		catch
		{
		}
		return packet;
	}
}
