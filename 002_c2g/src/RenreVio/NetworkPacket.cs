/*
 * Holds one packet's opcode, subcode, sequence number and payload bytes, and converts them to wire
 * bytes or a decoded protobuf object. Outgoing packets take a number from the shared static
 * counter in the parameterless constructor; received packets keep the number read from their
 * frame. PacketData decodes the payload as a given type and caches the result for GetPacketData.
 * It also records the debug string and type name that ProtolHandler logs. The MJ_DEBUG define
 * keeps this file's SetDebugStr calls compiled in.
 */
#define MJ_DEBUG
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ProtoBuf;

namespace RenreVio
{
    public class NetworkPacket
    {
        /// <summary>
        /// Equals the opcode and subcode prefix that Length and Serialize add. It is not the
        /// six-byte network frame header.
        /// </summary>
        public const int HeaderSize = 2;

        /// <summary>
        /// 数据包编号生成器
        /// </summary>
        static public UInt16 Seqnum = (UInt16)(DateTime.Now.ToFileTime() % 50000);

        private object res;
        private byte opcode;
        private byte subcode;
        private byte pullop;
        private byte pullsub;
        private string protoName;

        private String debugStr = System.String.Empty;

        public UInt16 seqnum;

        private MemoryStream _dataStream = new MemoryStream();


        public NetworkPacket()
        {
            // Pre-increments the shared counter, which starts at the clock value modulo 50000, so
            // the first packet gets that seed plus 1. After 65535 the counter wraps to 0.
            seqnum = Seqnum = (UInt16)(Seqnum + 1);
        }

        public NetworkPacket(byte opcode,byte subcode, byte[] data, ushort _seqnum)
        {
            this.opcode = opcode;
            this.subcode = subcode;
            // data must not be null. The stream is left at its end, and PacketData rewinds it
            // before reading.
            _dataStream.Write(data, 0, data.Length);
            seqnum = _seqnum;
        }

        public byte Opcode
        {
            get { return opcode; }
            set { opcode = value; }
        }

        public byte Subcode
        {
            get { return subcode; }
            set { subcode = value; }
        }

        public byte Pullop
        {
            get { return pullop; }
            set { pullop = value; }
        }

        public byte Pullsub
        {
            get { return pullsub; }
            set { pullsub = value; }
        }

        public string ProtoClassName
        {
            get { return protoName; }
            set { protoName = value; }
        }

        public MemoryStream RawDataStream
        {
            get { return _dataStream; }
        }
        public byte[] GetRawData()
        {
            return _dataStream.ToArray();
        }

        public void SetRawData(byte[] data, int offset, int count)
        {
            _dataStream.Write(data, offset, count);
        }

        /// <summary>
        /// Payload length plus two for the opcode and subcode bytes that Serialize writes in front.
        /// </summary>
        public Int32 Length
        {
            get { return (Int32)(_dataStream.Length + 2); }
        }


        /// <summary>
        /// Writes from the start of the stream without truncating it. Bytes 0 and 1, when present,
        /// set opcode and subcode, and the rest becomes payload.
        /// </summary>
        public void Unserialize(byte[] data)
        {
            _dataStream.Seek(0, SeekOrigin.Begin);
            _dataStream.Position = 0;
            if (data.Length >= 1)
            {
                opcode = data[0];
            }
            if (data.Length >= 2)
            {
                subcode = data[1];
            }
            if (data.Length > 2)
            {
                _dataStream.Write(data, 2, data.Length - 2);
            }
        }

        public byte[] Serialize()
        {
            byte[] buf = new byte[Length];

            buf[0] = opcode;
            buf[1] = subcode;
            _dataStream.ToArray().CopyTo(buf, 2);

            return buf;
        }

        public byte[] SerializeWithSeqNum(ushort seqnum)
        {
            // Produces the same 6-byte-header frame as CrystalConnector.Send, the length written
            // as a two-byte big-endian UInt16.
            System.IO.MemoryStream netdata = new System.IO.MemoryStream((int)(_dataStream.Length + 6));
            netdata.Write(BigEndianUIntHelper.ToBytes((UInt16)(_dataStream.Length+6)), 0, 2);
            netdata.WriteByte((byte)opcode);
            netdata.WriteByte((byte)subcode);
            netdata.Write(BigEndianUIntHelper.ToBytes(seqnum), 0, 2);
            netdata.Write(_dataStream.ToArray(), 0, (int)_dataStream.Length);

            return netdata.ToArray();
        }

        /// <summary>
        /// Rewinds and deserializes the whole stream as T. The pull codes are only stored.
        /// SetDebugStr sets the type name to a placeholder, and the next line overwrites it with
        /// T's full name, so these two steps must stay in this order.
        /// </summary>
        public T PacketData<T>(Int32 _pullop, Int32 _pullsub)
        {
            try
            {
                pullop = (byte)_pullop;
                pullsub = (byte)_pullsub;
                _dataStream.Seek(0, SeekOrigin.Begin);
                _dataStream.Position = 0;
                res = Serializer.Deserialize<T>(_dataStream);
                SetDebugStr(CommonUtility.GetInfoPropertys((T)res), "unabel to indentify");
                ProtoClassName = typeof(T).FullName;
                return (T)this.res;
            }

            catch (Exception e)
            {
                throw e;
            }
        }

        public T GetPacketData<T>()
        {
            return (T)res;
        }

        /// <summary>
        /// Where MJ_DEBUG is not defined, calls to this method are removed at compile time,
        /// together with the evaluation of their arguments.
        /// </summary>
        [System.Diagnostics.Conditional("MJ_DEBUG")]
        public void SetDebugStr(string _msg, string _type = "unabel to indentify")
        {
            debugStr = _msg;
            ProtoClassName = _type;
        }

        public string GetDebugStr()
        {
            return debugStr;
        }
    }
}
