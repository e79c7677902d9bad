/*
 * Defines the protobuf-net message data with a single optional int flameGold in varint field 1.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_PlayerFlameGoldChange
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            private int _flameGold = default(int);
            /// <summary>
            /// Omitted when zero; a negative flameGold is still written, using ten bytes as a
            /// sign-extended varint.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"flameGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int flameGold
            {
                get { return _flameGold; }
                set { _flameGold = value; }
            }
        
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
