using UnityEngine;

public class make_Af158_AccountBind : RenreVio.NetworkPacket
{
    public make_Af158_AccountBind()
    {
    }

    public static RenreVio.NetworkPacket Make(string deviceid, string platfrom, System.Collections.Generic.List<string> sdkparams)
    {
        c2a.A_AccountBind.data sendData = new c2a.A_AccountBind.data();
        sendData.deviceid = deviceid;
        sendData.platfrom = platfrom;
        sendData.sdkparams.AddRange(sdkparams);
        RenreVio.NetworkPacket packet = new make_Af158_AccountBind();

        ushort Opcode = 0xF1;
        packet.Opcode = (byte)Opcode;
        ushort Subcode = 0x58;
        packet.Subcode = (byte)Subcode;
#if MJ_DEBUG
        packet.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2a.A_AccountBind.data");
#endif
        try
        {
            ProtoBuf.Serializer.Serialize<c2a.A_AccountBind.data>(packet.RawDataStream, sendData);
        }
        catch
        {
        }

        return (RenreVio.NetworkPacket)packet;
    }
}
