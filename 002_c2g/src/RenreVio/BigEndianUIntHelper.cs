/*
 * Converts between big-endian byte arrays and 16-bit or 32-bit integers by reversing bytes around
 * BitConverter, which reads and writes in little-endian order on common platforms.
 * CrystalConnector uses these helpers for the frame length and sequence number fields.
 */
using System;
using System.Linq;
using System.Text;

namespace RenreVio
{
    public class BigEndianUIntHelper
    {
        public static int ToInt32(Byte[] data)
        {
            // Copies at most four bytes. A shorter input is zero-filled at the low end after
            // reversal: {0x01, 0x02} becomes {0x01,0x02,0,0}, reversed to {0,0,0x02,0x01}, read as
            // 0x01020000.
            Byte[] value = new Byte[4];
            Array.Copy(data, value, 4 > data.Length ? data.Length : 4);
            Array.Reverse(value);
            return BitConverter.ToInt32(value, 0);
        }
        public static Int16 ToShort(Byte[] data)
        {
            Byte[] value = new Byte[2];
            Array.Copy(data, value, 2);
            Array.Reverse(value);
            return BitConverter.ToInt16(value, 0);
        }
        public static Int16 ToShort(Byte[] data,Int32 offset)
        {
            Byte[] value = new Byte[2];
            Array.Copy(data, offset, value,0, 2);
            Array.Reverse(value);
            return BitConverter.ToInt16(value, 0);
        }
        /// <summary>
        /// Reads the two bytes at offset as unsigned, most significant first: {0x01, 0x2C} gives
        /// 0x012C, which is 300.
        /// </summary>
        public static UInt16 ToUShort(Byte[] data,Int32 offset )
        {
            Byte[] value = new Byte[2];
            Array.Copy(data, offset, value, 0, 2);
            Array.Reverse(value);
            return BitConverter.ToUInt16(value, 0);
        }
        /// <summary>
        /// Each ToBytes overload returns the value's bytes with the most significant byte first:
        /// 300 as Int16 or UInt16 gives {0x01, 0x2C}.
        /// </summary>
        public static byte[] ToBytes(Int32 num)
        {
            return BitConverter.GetBytes(num).Reverse().ToArray();
        }
        public static byte[] ToBytes(Int16 num)
        {
            return BitConverter.GetBytes(num).Reverse().ToArray();
        }
        public static byte[] ToBytes(UInt16 num)
        {
            return BitConverter.GetBytes(num).Reverse().ToArray();
        }
    }
}
