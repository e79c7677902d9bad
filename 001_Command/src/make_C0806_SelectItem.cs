using UnityEngine;
using System.Collections.Generic;
using RenreVio;

public class make_C0806_SelectItem : NetworkPacket {
    public make_C0806_SelectItem() {}

	public static NetworkPacket Make( int chestId, List<int> items ) {
        c2g.C_SelectItem.data data = new c2g.C_SelectItem.data();
		data.chestId = chestId;
        data.items.AddRange (items);
		NetworkPacket packet = new make_C0806_SelectItem ();
		packet.Opcode = 8;
		packet.Subcode = 6;
#if MJ_DEBUG
		packet.SetDebugStr(CommonUtility.GetInfoPropertys(data), "c2g.C_SelectItem.data");
#endif
		try {
			ProtoBuf.Serializer.Serialize<c2g.C_SelectItem.data>(packet.RawDataStream, data);
		} catch {}

		return packet;
	}
} 
