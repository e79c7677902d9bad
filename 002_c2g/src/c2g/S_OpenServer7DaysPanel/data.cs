/*
 * Defines the protobuf-net message data whose only field, number 1, is a repeated list of nested
 * status messages, each written as its own length-prefixed entry.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace c2g
{
    namespace S_OpenServer7DaysPanel
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// The reference is read-only: decoding adds entries to it, and an empty list writes
            /// nothing, so an empty message and one without status read the same.
            /// </summary>
            private readonly global::System.Collections.Generic.List<core.SevenDayReward.data> _status = new global::System.Collections.Generic.List<core.SevenDayReward.data>();
            [global::ProtoBuf.ProtoMember(1, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<core.SevenDayReward.data> status
            {
                get { return _status; }
            }
        
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
