/*
 * Wire encodings a protobuf member can use; ZigZag and TwosComplement are the signed-integer
 * choices.
 */
namespace ProtoBuf
{
    public enum DataFormat
    {
        Default,
        ZigZag,
        TwosComplement,
        FixedSize,
        Group
    }
}
