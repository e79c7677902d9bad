/*
 * A protobuf-net message named data with two repeated lists of the same element type,
 * core.PlayerRankInfo.data: current under tag 1 and bak under tag 2.
 */
#pragma warning disable CS1591, CS0612, CS3021

namespace c2g.S_QueryArenaRankingList
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"data")]
    public class data : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net routes each entry into a list by its tag alone, so entries keep their wire
        /// order within each list even when tags 1 and 2 are interleaved.
        /// </summary>
        private readonly global::System.Collections.Generic.List<core.PlayerRankInfo.data> _current = new global::System.Collections.Generic.List<core.PlayerRankInfo.data>();
        [global::ProtoBuf.ProtoMember(1, Name = @"current", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<core.PlayerRankInfo.data> current
        {
            get { return _current; }
        }

        /// <summary>
        /// Like current, this list is readonly and never null; an empty one writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<core.PlayerRankInfo.data> _bak = new global::System.Collections.Generic.List<core.PlayerRankInfo.data>();
        [global::ProtoBuf.ProtoMember(2, Name = @"bak", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<core.PlayerRankInfo.data> bak
        {
            get { return _bak; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
