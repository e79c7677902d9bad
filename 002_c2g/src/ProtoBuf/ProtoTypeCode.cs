/*
 * Internal type codes. Values 0 to 18 follow System.TypeCode's numbering, with Unknown in Object's
 * slot at 1, and 2 and 17 are skipped. Values from 100 upward cover types that TypeCode has no
 * entry for.
 */
namespace ProtoBuf
{
    using System;

    internal enum ProtoTypeCode
    {
        Empty = 0,
        Unknown = 1,
        Boolean = 3,
        Char = 4,
        SByte = 5,
        Byte = 6,
        Int16 = 7,
        UInt16 = 8,
        Int32 = 9,
        UInt32 = 10,
        Int64 = 11,
        UInt64 = 12,
        Single = 13,
        Double = 14,
        Decimal = 15,
        DateTime = 16,
        String = 18,
        TimeSpan = 100,
        ByteArray = 101,
        Guid = 102,
        Uri = 103,
        Type = 104
    }
}
