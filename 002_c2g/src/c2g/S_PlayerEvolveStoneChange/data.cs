/*
 * Defines the protobuf-net message data with a single optional int evolveStone in varint field 1.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_PlayerEvolveStoneChange
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            private int _evolveStone = default(int);
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"evolveStone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int evolveStone
            {
                get { return _evolveStone; }
                set { _evolveStone = value; }
            }
        
            /// <summary>
            /// Returns the unknown-field store, which is created here only when createIfMissing is
            /// true and otherwise may come back null.
            /// </summary>
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
