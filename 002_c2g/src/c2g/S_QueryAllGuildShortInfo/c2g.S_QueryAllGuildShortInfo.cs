/*
 * A protobuf-net message named data holding one repeated field, infos, under tag 1, whose elements
 * are core.GuildJoinInfo.data messages.
 */
#pragma warning disable CS1591, CS0612, CS3021

namespace c2g.S_QueryAllGuildShortInfo
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"data")]
    public class data : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is readonly and has no setter, so protobuf-net appends decoded items to it. It
        /// is never null, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<core.GuildJoinInfo.data> _infos = new global::System.Collections.Generic.List<core.GuildJoinInfo.data>();
        [global::ProtoBuf.ProtoMember(1, Name = @"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<core.GuildJoinInfo.data> infos
        {
            get { return _infos; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
