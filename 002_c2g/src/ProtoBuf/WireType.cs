/*
 * Protobuf wire types 0 to 5; SignedVariant, at 8, sits outside that range.
 */
namespace ProtoBuf
{
    using System;

    public enum WireType
    {
        None = -1,
        Variant = 0,
        Fixed64 = 1,
        String = 2,
        StartGroup = 3,
        EndGroup = 4,
        Fixed32 = 5,
        SignedVariant = 8
    }
}
