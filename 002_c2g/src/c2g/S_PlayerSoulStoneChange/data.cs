/*
 * Defines the protobuf-net message data with a single optional int soulStone in varint field 1.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_PlayerSoulStoneChange
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            private int _soulStone = default(int);
            /// <summary>
            /// A soulStone of 0 is not written; a value of 128 needs two payload bytes (0x80 0x01).
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"soulStone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int soulStone
            {
                get { return _soulStone; }
                set { _soulStone = value; }
            }
        
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            /// <summary>
            /// Holds unknown fields met while reading, so they can be written out again.
            /// </summary>
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
