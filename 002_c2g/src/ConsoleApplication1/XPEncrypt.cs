/*
 * Turns a byte array into a padded buffer that is tagged with its length, MAGIC and a checksum,
 * and then encrypts it in 8-byte blocks. encrypt stores the input and calls paddingAndMakeBuffer,
 * which lays out the body, zero padding, the big-endian length, MAGIC and a big-endian checksum so
 * that the total size is a multiple of 8. doEncrypt then passes each block through an
 * XPEncryptGroup built from this instance's key. eData, eBuffer and eSize are overwritten on every
 * call and shared by the two private steps.
 */
using System;
using System.Text;
using System.Security.Cryptography;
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
        ////////////////////////////////////////////////////////////////
        // Main Method
        public MemoryStream encrypt(MemoryStream data)
        {
            return encrypt(data.ToArray());
        }

        ////////////////////////////////////////////////////////////////
        // Main Method
        public MemoryStream encrypt(byte[] data)
        {
            // Null input gives null rather than an empty stream.
            if (data == null) { return null; }
            eData = data;

            paddingAndMakeBuffer();
            return doEncrypt();
        }

        ////////////////////////////////////////////////////////////////
        // doEncrypt
        private MemoryStream doEncrypt()
        {
            MemoryStream outBuffer = new MemoryStream(eSize);
            XPEncryptGroup xpEncGroup = new XPEncryptGroup(key);
            eBuffer.Seek(0, SeekOrigin.Begin);
            byte[] target = new byte[8];
            // Capacity equals eSize because the stream was created with that capacity and then
            // filled exactly, so every block read here holds a full 8 bytes.
            for (int i = 0; i < eBuffer.Capacity; i += 8)
            {
                eBuffer.Read(target, 0, 8);
                long value = BitConverter.ToInt64(target, 0);
                // Each block is read as a big-endian 64-bit value, encoded and written back
                // big-endian, so the output does not depend on the host's byte order.
                long ll = xpEncGroup.encode(IPAddress.NetworkToHostOrder(value));
                value = IPAddress.HostToNetworkOrder(ll);
                outBuffer.Write(BitConverter.GetBytes(value), 0, 8);
            }
            outBuffer.Seek(0, SeekOrigin.Begin);
            return outBuffer;
        }

        ////////////////////////////////////////////////////////////////
        // paddingAndMakeBuffer
        // raw encrypt data format
        // | BODY | Padding | 4 byte Data length | 4-byte magic number | 4-byte checksum |
        private void paddingAndMakeBuffer()
        {
            int bodyLen = eData.Length;
            int paddingLen = 0;
            int totalPaddingLen;
            int totalSum = 0;
            int nVar = 0;

            // 先计算一下需要pading的长度
            paddingLen = 11 - ((bodyLen & 7) + 3 & 7);

            // paddingLen covers the zero bytes plus the 4-byte length field and makes bodyLen +
            // paddingLen + 8 a multiple of 8. For bodyLen 10 it is 6, giving 2 zero bytes and an
            // eSize of 24; for bodyLen 5 it is 11, giving 7 zero bytes and also 24.
            totalPaddingLen = paddingLen - 4;
            eSize = bodyLen + paddingLen + 8;
            eBuffer = new MemoryStream(eSize);
            eBuffer.Write(eData, 0, eData.Length);
            for (int i = 0; i < totalPaddingLen; i++)
            {
                eBuffer.WriteByte(0);
            }
            nVar = IPAddress.HostToNetworkOrder(bodyLen);
            eBuffer.Write(BitConverter.GetBytes(nVar), 0, 4);

            // 写一遍后，然后开始校验
            int sum = 0;
            int step = 0;
            byte[] target = new byte[8];
            // Rewinds because writing left the position at the end of the length field.
            eBuffer.Seek(0, SeekOrigin.Begin);
            // Sums every 4-byte word before the last 8 bytes, that is the body, padding and
            // length, as big-endian ints with overflow wrapping. The reads end at eSize - 8,
            // exactly where MAGIC and the sum are written next.
            for (; step < eBuffer.Capacity - 8; step += 4)
            {
                eBuffer.Read(target, 0, 4);
                nVar = BitConverter.ToInt32(target, 0);
                sum += IPAddress.NetworkToHostOrder(nVar);
                
            }
            nVar = IPAddress.HostToNetworkOrder(MAGIC);
            eBuffer.Write(BitConverter.GetBytes(nVar), 0, 4);


            nVar = IPAddress.HostToNetworkOrder(sum);
            // 最终填充的内容
            eBuffer.Write(BitConverter.GetBytes(nVar), 0, 4);
        }
        
    }
}
