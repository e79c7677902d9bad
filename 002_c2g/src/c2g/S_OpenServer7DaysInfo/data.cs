/*
 * Defines the protobuf-net message data with three optional int fields, beginTime, endTime and
 * day, numbered 1 to 3 and written as varints. Each field holding zero is left off the wire, so an
 * all-zero instance writes no bytes apart from any kept unknown fields.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_OpenServer7DaysInfo
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            private int _beginTime = default(int);
            /// <summary>
            /// Every int here is a plain varint payload: 1 takes one byte, 300 takes two (0xAC
            /// 0x02), and any negative value takes ten.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"beginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int beginTime
            {
                get { return _beginTime; }
                set { _beginTime = value; }
            }
            private int _endTime = default(int);
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int endTime
            {
                get { return _endTime; }
                set { _endTime = value; }
            }
            private int _day = default(int);
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int day
            {
                get { return _day; }
                set { _day = value; }
            }
        
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            /// <summary>
            /// Starts null and is only created through GetExtensionObject when protobuf-net has
            /// unknown fields to store.
            /// </summary>
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
