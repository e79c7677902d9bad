/*
 * Defines the protobuf-net message data with optional ints itemID in field 1 and count in field 2,
 * both as varints.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_PlayerItemChange
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            private int _itemID = default(int);
            /// <summary>
            /// An itemID of 0 is not written, so a reader sees 0 when the field is missing.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int itemID
            {
                get { return _itemID; }
                set { _itemID = value; }
            }
            private int _count = default(int);
            /// <summary>
            /// Like itemID, a zero count is omitted; a count of 1000 takes two payload bytes (0xE8
            /// 0x07), and a negative one takes ten.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int count
            {
                get { return _count; }
                set { _count = value; }
            }
        
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
