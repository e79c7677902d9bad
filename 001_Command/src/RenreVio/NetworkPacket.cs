/*
 * Holds one protocol message: a one-byte opcode and subcode plus a body kept in a MemoryStream.
 * Bodies come in raw through the constructor, SetRawData or Unserialize. They go out as bytes
 * through GetRawData, Serialize or SerializeWithSeqNum, or as a protobuf object through
 * PacketData, which also stores that object for GetPacketData and fills the debug string. MJ_DEBUG
 * is defined at the top, so this file's call to SetDebugStr is compiled in.
 */
#define MJ_DEBUG
using ProtoBuf;
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;

namespace RenreVio
{
    public class NetworkPacket
    {
        //0x00 第一字节为模块号
        public byte Opcode { get { return opcode; } set { opcode = value; } }
        //0x01 第二字节为API 编号
        public byte Subcode { get { return subcode; } set { subcode = value; } }
        //主操作码
        public byte Pullop { get { return pullop; } set { pullop = value; } }
        //子操作码
        public byte Pullsub { get { return pullsub; } set { pullsub = value; } }
        public string ProtoClassName { get { return protoName; } set { protoName = value; } }
        //从数据结构中拿出来的流// data stream sent with this NetworkPacket
        public MemoryStream RawDataStream { get { return _dataStream; } }

        public const int HeaderSize = 2;

        //debug, 每个流的消息序列,
        public static ushort Seqnum = (ushort)(DateTime.Now.ToFileTime() % 50000);

        //proto数据结构
        private object res;
        private byte opcode;
        private byte subcode;
        private byte pullop;
        private byte pullsub;
        private string protoName;//消息体名称
        //proto对应的stream
        private MemoryStream _dataStream = new MemoryStream();
        //调试字符串
        private string debugStr = string.Empty;
        // 消息队列序列值
        public ushort seqnum;

        public NetworkPacket()
        {
            // The static counter starts between 0 and 49999, from the current time, and is
            // pre-incremented for each parameterless construction, wrapping past 65535 to 0.
            seqnum = ++Seqnum;
        }

        /// <summary>
        /// This constructor takes the sequence number as given and leaves the static counter
        /// untouched; data must not be null.
        /// </summary>
        public NetworkPacket(byte opcode, byte subcode, byte[] data, ushort _seqnum)
        {
            this.opcode = opcode;
            this.subcode = subcode;
            _dataStream.Write(data, 0, data.Length);
            seqnum = _seqnum;
        }

        public byte[] GetRawData()
        {//rawstream转为生数据//get rawstream to byte[]
            return _dataStream.ToArray();
        }

        public void SetRawData(byte[] data, int offset, int count)
        {// to rawstream
            _dataStream.Write(data, offset, count);
        }

        //总长;用来计算下一个流开始的位置//total length,
        public int Length{get { return (int)_dataStream.Length + HeaderSize; }}

        public void Unserialize(byte[] data)
        {//解析生数据 到 rawstream//serialize the data   
            _dataStream.Seek(0, SeekOrigin.Begin);
            _dataStream.Position = 0;
            // Shorter input keeps the previous header bytes: a one-byte array sets only the opcode
            // and an empty one changes neither; body bytes from index 2 on are written from the
            // stream start.
            if (data.Length >= 1)
            {
                opcode = data[0];
            }
            if (data.Length >= 2)
            {
                subcode = data[1];
            }
            if (data.Length > HeaderSize)
            {
                _dataStream.Write(data, HeaderSize, data.Length - HeaderSize);
            }
        }

        //从流成data[]//serialize the data
        public byte[] Serialize()
        {
            // Length is the body plus the two header bytes, so a 10-byte body gives a 12-byte
            // array with the opcode and subcode in front.
            byte[] res = new byte[Length];
            res[0] = opcode;
            res[1] = subcode;
            _dataStream.ToArray().CopyTo(res, HeaderSize);
            return res;
        }

        public byte[] SerializeWithSeqNum(ushort seqnum)
        {
            // The frame is length, opcode, subcode, seqnum and body; a 10-byte body gives allLen
            // 16, a count that includes the two length bytes themselves.
            int allLen = (int)(_dataStream.Length + HeaderSize + HeaderSize + 2);
            MemoryStream stream = new MemoryStream(allLen);
            // The length goes out as a two-byte big-endian short, as CrystalConnector.Send writes it.
            stream.Write(BigEndianUIntHelper.ToBytes((short)allLen), 0, HeaderSize);
            stream.WriteByte(Opcode);
            stream.WriteByte(Subcode);
            stream.Write(BigEndianUIntHelper.ToBytes(seqnum), 0, HeaderSize);
            stream.Write(_dataStream.ToArray(), 0, (int)_dataStream.Length);

            return stream.ToArray();
        }

        //用_dataStream protobuf序列化出对象保存在PacketData字段
        // 注意消息和回复的proto名字是否需要改变
        public T PacketData<T>(int _pullop, int _pullsub)
        {
            try
            {
                pullop = (byte)_pullop;
                pullsub = (byte)_pullsub;
                _dataStream.Seek(0, SeekOrigin.Begin);
                _dataStream.Position = 0;
                // The stream is rewound first because writes leave its position at the end, where
                // the deserializer would find no bytes.
                res = Serializer.Deserialize<T>( _dataStream);
                SetDebugStr(CommonUtility.GetInfoPropertys(res));
                // Set after SetDebugStr, which overwrites ProtoClassName with its default type
                // text, so the real type name wins.
                ProtoClassName = typeof(T).FullName;
                return (T)res;
            }
            catch (Exception ex)
            {
                UnityEngine.Debug.LogException(ex);
                throw ex;
            }
        }

        // 转换到消息的对象, 使用此方法则不需要调用PacketData以序列化
        public T GetPacketData<T>()
        {
            // res is set only by PacketData, so this returns the last object that call
            // deserialized.
            return (T)res;
        }

        [Conditional("MJ_DEBUG")]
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
