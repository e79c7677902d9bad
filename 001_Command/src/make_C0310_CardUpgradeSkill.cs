/*
 * Builds an outgoing packet from sId and skillId by filling a protobuf data object, tagging the
 * packet with opcode 3 and subcode 16, recording a debug string, and then serializing the data
 * into the packet's raw stream.
 */
using System;
using RenreVio;

public class make_C0310_CardUpgradeSkill : NetworkPacket
{
    public make_C0310_CardUpgradeSkill()
    {
    }

    public static NetworkPacket Make(int sId, int skillId)
    {
        #region Inports
        c2g.C_CardUpgradeSkill.data data_ = new c2g.C_CardUpgradeSkill.data();
        data_.sId = sId;
        data_.skillId = skillId;
        #endregion

        NetworkPacket np = new make_C0310_CardUpgradeSkill();

        np.Opcode = 3;
        np.Subcode = 16;

        np.SetDebugStr(CommonUtility.GetInfoPropertys(data_, null), @"c2g.C_CardUpgradeSkill.data");
        try
        {
            // If serialization throws, the exception is discarded and the packet is still
            // returned.
            ProtoBuf.Serializer.Serialize(np.RawDataStream, data_);
        }
        catch (Exception)
        {
        }
        return np;
    }
}
