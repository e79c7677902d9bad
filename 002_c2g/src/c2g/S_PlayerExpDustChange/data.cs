/*
 * Defines the protobuf-net message data with a single optional int expDust in varint field 1.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_PlayerExpDustChange
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            private int _expDust = default(int);
            /// <summary>
            /// A zero expDust is left off the wire; a value such as 200 takes two payload bytes.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"expDust", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int expDust
            {
                get { return _expDust; }
                set { _expDust = value; }
            }
        
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
