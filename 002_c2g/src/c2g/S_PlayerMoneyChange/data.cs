/*
 * Defines the protobuf-net message data with three optional ints, gold, crystal and tokens, in
 * varint fields 1 to 3. Any of them at zero is omitted, so a message may carry only the values
 * that are non-zero.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_PlayerMoneyChange
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            private int _gold = default(int);
            /// <summary>
            /// Worked example: gold 150 is written as tag 0x08 then payload 0x96 0x01, since 150
            /// splits into low seven bits 0x16 with the continuation bit set and a remaining 1.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int gold
            {
                get { return _gold; }
                set { _gold = value; }
            }
            private int _crystal = default(int);
            /// <summary>
            /// Field 2 uses tag byte 0x10; a crystal of 0 produces no bytes.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"crystal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int crystal
            {
                get { return _crystal; }
                set { _crystal = value; }
            }
            private int _tokens = default(int);
            /// <summary>
            /// Field 3 uses tag byte 0x18; like the other two, it reads back as 0 when absent.
            /// </summary>
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tokens", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int tokens
            {
                get { return _tokens; }
                set { _tokens = value; }
            }
        
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
