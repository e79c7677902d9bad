/*
 * Defines the protobuf-net message data whose only field, number 1, is a repeated list pilst of
 * nested messages, each written length-prefixed.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace c2g
{
    namespace S_PlayerIconList
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Has no setter, so protobuf-net adds decoded entries to this list; an empty list
            /// writes nothing and reads back empty.
            /// </summary>
            private readonly global::System.Collections.Generic.List<core.PlayerIcon.data> _pilst = new global::System.Collections.Generic.List<core.PlayerIcon.data>();
            [global::ProtoBuf.ProtoMember(1, Name=@"pilst", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<core.PlayerIcon.data> pilst
            {
                get { return _pilst; }
            }
        
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
