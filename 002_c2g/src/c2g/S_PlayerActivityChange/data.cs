/*
 * Defines the protobuf-net message data holding one optional int, activity, as varint field 1,
 * plus storage for unknown fields.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_PlayerActivityChange
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            private int _activity = default(int);
            /// <summary>
            /// When activity is 0 it is not written, so apart from any kept unknown fields the
            /// encoded message is empty and a reader sees 0.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int activity
            {
                get { return _activity; }
                set { _activity = value; }
            }
        
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
