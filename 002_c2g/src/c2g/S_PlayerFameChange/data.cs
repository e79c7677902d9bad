/*
 * Defines the protobuf-net message data with a single optional int fame in varint field 1.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_PlayerFameChange
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            private int _fame = default(int);
            /// <summary>
            /// Values from 0 to 127 fit in one payload byte, and 0 is not written at all because it
            /// equals the default.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int fame
            {
                get { return _fame; }
                set { _fame = value; }
            }
        
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
