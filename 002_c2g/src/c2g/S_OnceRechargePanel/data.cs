/*
 * Holds the protobuf-net message data: a nested info message in field 1 and repeated award
 * messages in field 2, each written as a length-prefixed block. Fields this contract does not
 * declare are kept in the extension object when read, so they survive a rewrite.
 */
namespace c2g
{
    namespace S_OnceRechargePanel
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            private core.ORActivityInfo.data _info = null;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public core.ORActivityInfo.data info
            {
                get { return _info; }
                set { _info = value; }
            }
            /// <summary>
            /// The list is created once and has no setter, so protobuf-net adds each decoded award
            /// to this same list; reading into a reused instance appends to what is already there.
            /// </summary>
            private readonly global::System.Collections.Generic.List<core.ORActivityAward.data> _awards = new global::System.Collections.Generic.List<core.ORActivityAward.data>();
            [global::ProtoBuf.ProtoMember(2, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<core.ORActivityAward.data> awards
            {
                get { return _awards; }
            }
        
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            private ProtoBuf.IExtension extensionObject;
        }
    }
}
