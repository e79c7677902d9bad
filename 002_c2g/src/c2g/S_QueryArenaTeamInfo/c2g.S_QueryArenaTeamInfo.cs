/*
 * A protobuf-net message named data describing a team in nine fields. Three scalars, success, cId
 * and teamIndex, sit at tags 1 to 3. Five repeated fields follow at tags 4 to 8: arena rank
 * entries, cards, equipment, an int list and cheer cards. guildPVPLv is an int at tag 9. The lists
 * are readonly and never null, and protobuf-net fills them by appending. Scalars equal to their
 * default are not written.
 */
#pragma warning disable CS1591, CS0612, CS3021

namespace c2g.S_QueryArenaTeamInfo
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"data")]
    public class data : global::ProtoBuf.IExtensible
    {
        private bool _success;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool success
        {
            get { return _success; }
            set { _success = value; }
        }
        private long _cId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long cId
        {
            get { return _cId; }
            set { _cId = value; }
        }
        private int _teamIndex;
        /// <summary>
        /// A teamIndex of 0 is omitted, so team 0 and an absent index decode alike.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"teamIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int teamIndex
        {
            get { return _teamIndex; }
            set { _teamIndex = value; }
        }
        private readonly global::System.Collections.Generic.List<core.PlayerRankInfo.data> _arenaInfo = new global::System.Collections.Generic.List<core.PlayerRankInfo.data>();
        /// <summary>
        /// This field uses core.PlayerRankInfo.data, the same element type as the
        /// S_QueryArenaRankingList and S_QueryDungeonDamageRank lists in this document.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"arenaInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<core.PlayerRankInfo.data> arenaInfo
        {
            get { return _arenaInfo; }
        }

        private readonly global::System.Collections.Generic.List<core.CardInfo.data> _cards = new global::System.Collections.Generic.List<core.CardInfo.data>();
        /// <summary>
        /// Callers fill the list by adding to it, since there is no setter to replace it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"cards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<core.CardInfo.data> cards
        {
            get { return _cards; }
        }

        private readonly global::System.Collections.Generic.List<core.EquipInfo.data> _equipList = new global::System.Collections.Generic.List<core.EquipInfo.data>();
        /// <summary>
        /// Elements are core.EquipInfo.data messages, each written as its own length-prefixed tag-6
        /// entry.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name = @"equipList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<core.EquipInfo.data> equipList
        {
            get { return _equipList; }
        }

        private readonly global::System.Collections.Generic.List<int> _campList = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Not packed, so each int carries its own key byte: the list [3, 5] is written as key 56,
        /// 3, key 56, 5, which is four bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name = @"campList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> campList
        {
            get { return _campList; }
        }

        private readonly global::System.Collections.Generic.List<core.CheerCard.data> _cheers = new global::System.Collections.Generic.List<core.CheerCard.data>();
        /// <summary>
        /// Reading appends to whatever the list already holds, so decoding into a reused instance
        /// adds to old entries rather than replacing them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, Name = @"cheers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<core.CheerCard.data> cheers
        {
            get { return _cheers; }
        }

        private int _guildPVPLv;
        /// <summary>
        /// Optional, so 0 is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"guildPVPLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int guildPVPLv
        {
            get { return _guildPVPLv; }
            set { _guildPVPLv = value; }
        }
        /// <summary>
        /// Unknown tags, for example any above 9, are kept here when read and written back on
        /// serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
