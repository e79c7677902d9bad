/*
 * Defines the protobuf-net message data with a single optional int friendship in varint field 1.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_PlayerFriendshipChange
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            private int _friendship = default(int);
            /// <summary>
            /// A friendship of 0 matches the DefaultValue and is not written, so the reader falls
            /// back to 0 when the field is absent.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friendship", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int friendship
            {
                get { return _friendship; }
                set { _friendship = value; }
            }
        
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
