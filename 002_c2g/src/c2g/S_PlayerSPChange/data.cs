/*
 * Defines the protobuf-net message data with a single optional int sp in varint field 1.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_PlayerSPChange
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            private int _sp = default(int);
            /// <summary>
            /// A zero sp is skipped on write and reads back as zero; negative values take ten
            /// bytes.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int sp
            {
                get { return _sp; }
                set { _sp = value; }
            }
        
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
