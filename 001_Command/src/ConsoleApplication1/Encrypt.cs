/*
 * Turns a byte array into an encrypted MemoryStream in two ordered stages. paddingAndMakeBuffer
 * builds a buffer holding the data, zero padding, the big-endian length, a fixed magic word and a
 * 32-bit checksum, sized to a multiple of 8 and kept in instance fields that each call overwrites.
 * doEncrypt then passes each 8-byte big-endian block through XPEncryptGroup.encode, a five-round
 * Feistel network over 32-bit halves whose decode runs the same keys in reverse.
 */
using System;
using System.IO;
using System.Net;

namespace ConsoleApplication1
{
    public class XPEncrypt
    {
        public static int ALIGN = 8;
        public static int MAGIC = 0x45677654;
        private byte[] eData;
        private MemoryStream eBuffer;
        private int eSize;

        private int key;
        public XPEncrypt(int key)
        {
            this.key = key;
        }

        /**
         * 公共的加密方法
         * **/
        public MemoryStream encrypt(MemoryStream data)
        {
            return this.encrypt(data.ToArray());
        }

        /**
         * 公共的加密方法
         * **/
        public MemoryStream encrypt(byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            else
            {
                eData = data;
                paddingAndMakeBuffer();
                return doEncrypt();
            }
        }

        /**
         * 当所有的填充补位完成之后，调用此方法实施加密。
         * **/
        private MemoryStream doEncrypt()
        {
            MemoryStream _enBuffer = new MemoryStream(eSize);
            XPEncryptGroup EncryptGroup = new XPEncryptGroup(key);
            eBuffer.Seek(0, SeekOrigin.Begin);
            byte[] toRead = new byte[8];
            // Capacity equals eSize because eBuffer was created with that capacity and never
            // written past it, so the loop visits each 8-byte block once.
            for (int i = 0; i < eBuffer.Capacity; i += 8)
            {
                eBuffer.Read(toRead, 0, 8);
                // ToInt64 reads host order and NetworkToHostOrder swaps it on little-endian hosts,
                // so the first byte read becomes the most significant; the result is written back
                // in that same big-endian order.
                long v = BitConverter.ToInt64(toRead, 0);
                long eValue = EncryptGroup.encode(IPAddress.NetworkToHostOrder(v));
                v = IPAddress.HostToNetworkOrder(eValue);
                _enBuffer.Write(BitConverter.GetBytes(v), 0, 8);
            }
            _enBuffer.Seek(0, SeekOrigin.Begin);
            return _enBuffer;
        }

        /**
         * 具体的填充动作，
         **/
        private void paddingAndMakeBuffer()
        {
            int dLen = (int)eData.Length;
            int padding = 0;
            int paddingWritten = 0;
            
            // Padding is 4 to 11 so that data, zeros and the 4-byte length fill whole 8-byte
            // blocks: for dLen 5, ((5 & 7) + 3) & 7 is 0, so padding is 11, 7 zero bytes are
            // written and eSize is 24.
            padding = 11 - ((dLen & 7) + 3 & 7);
            paddingWritten = padding - 4;
            eSize = dLen + padding + 8;
            eBuffer = new MemoryStream(eSize);
            eBuffer.Write(eData, 0, eData.Length);
            for (int k = 0; k < paddingWritten; k++)
            {
                eBuffer.WriteByte(0);
            }
            int _dLen = IPAddress.HostToNetworkOrder(dLen);
            eBuffer.Write(BitConverter.GetBytes(_dLen), 0, 4);
            int V1 = 0;
            int i = 0;
            byte[] _tempBuf = new byte[8];
            eBuffer.Seek(0, SeekOrigin.Begin);
            // Sums the first eSize - 8 bytes as big-endian 32-bit words; with 5 bytes of data that
            // is 16 bytes, or four words, and the int sum wraps on overflow when unchecked.
            for (; i < eBuffer.Capacity - 8; i += 4)
            {
                eBuffer.Read(_tempBuf, 0, 4);
                int _v = BitConverter.ToInt32(_tempBuf, 0);
                V1 += IPAddress.NetworkToHostOrder(_v);
            }
            // The loop leaves the position at eSize - 8, so the magic word and the checksum fill
            // the last 8 bytes.
            _dLen = IPAddress.HostToNetworkOrder(MAGIC);
            eBuffer.Write(BitConverter.GetBytes(_dLen), 0, 4);
            _dLen = IPAddress.HostToNetworkOrder(V1);
            eBuffer.Write(BitConverter.GetBytes(_dLen), 0, 4);
        }
    }

    public class XPEncryptGroup
    {
        /**
        * 算法基本扰码数组，根据构造函数初始化
        **/
        private int[] keys;
        public static XPEncryptGroup instance;
        public XPEncryptGroup(int key)
        {
            keys = new int[5];
            keys[0] = key;
            keys[1] = 0x00000000; // placeholder key
            keys[2] = 0x00000000; // placeholder key
            keys[3] = 0x00000000; // placeholder key
            keys[4] = 0x00000000; // placeholder key
        }

        public long encode(long data)
        {
            Pair pair = new Pair(data);

            for(int i = 0; i < keys.Length; i++)
            {
                pair.round(keys[i]);
            }

            // The final swap undoes the last round's exchange of halves, which lets decode invert
            // encode just by reversing the key order.
            pair.exchange();
            return pair.getValue();
        }

        public long decode(long data)
        {
            Pair pair = new Pair(data);
            // One-round trace: encode turns (a, b) into (b ^ F(a), a) and swaps it to (a, b ^
            // F(a)); decode's round gives (b, a) and its swap restores (a, b).
            for(int i = keys.Length - 1; i >= 0; i--)
            {
                pair.round(keys[i]);
            }
            pair.exchange();
            return pair.getValue();
        }

        private class Pair
        {
            //首位word
            private int a;
            //末位word
            private int b;
            public Pair(int _a, int _b)
            {
                a = _a;
                b = _b;
            }

            public Pair(long data)
            {
                int high = (Int32)((data >> 32) & 0xffffffff);
                int low = (Int32)(data & 0xffffffff);
                a = high;
                b = low;
            }

            public void exchange()
            {
                int tmp = a;
                a = b;
                b = tmp;
            }

            public void round(int key)
            {
                int old = a;
                // Feistel round: only the old a goes through secretMap, so the map itself never
                // has to be invertible.
                a = b ^ secretMap(key, a);
                b = old;
            }

            public int secretMap(int x, int y)
            {
                int v = Convert.ToInt32(0x2BFBFBFB);
                return x * y ^ v;
            }

            public long getValue()
            {
                long high = (Int64)a << 32;
                long low = b & 0xffffffffL;
                long t = high | low;
                return t;
            }
        }
    }
}
