/*
 * A protobuf-net message named data with an optional int levelID under tag 1 and a repeated list
 * of core.PlayerRankInfo.data entries, playerList, under tag 2.
 */
#pragma warning disable CS1591, CS0612, CS3021

namespace c2g.S_QueryDungeonDamageRank
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"data")]
    public class data : global::ProtoBuf.IExtensible
    {
        private int _levelID;
        /// <summary>
        /// A levelID of 0 is omitted on write and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"levelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int levelID
        {
            get { return _levelID; }
            set { _levelID = value; }
        }
        /// <summary>
        /// The element type is the same as in the arena ranking lists in this document. The list is
        /// readonly, never null and filled by appending in wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<core.PlayerRankInfo.data> _playerList = new global::System.Collections.Generic.List<core.PlayerRankInfo.data>();
        [global::ProtoBuf.ProtoMember(2, Name = @"playerList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<core.PlayerRankInfo.data> playerList
        {
            get { return _playerList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
