/*
 * Defines protobuf-net message contracts, one class named data per namespace, for card star
 * upgrades, card chip lists, team changes, player icon, chat, guild edits, member jobs, sweeping,
 * client data and several fight submissions. Each class keeps plain backing fields behind
 * properties tagged with ProtoMember numbers, and protobuf-net uses those tags to write and read
 * the wire format. Tag numbers, not property names or declaration order, therefore decide
 * compatibility with the other side. Scalar properties have setters, while repeated fields are
 * getter-only lists the caller fills in place. Every class implements IExtensible and keeps fields
 * it does not declare in a lazily created extension object, so they survive a read-then-write
 * round trip.
 */
using ProtoBuf;
using System.ComponentModel;
using System;
using System.Collections.Generic;
namespace c2g.C_CardStarLevelUp
{
    /// <summary>
    /// The contract Name only labels the message in generated schemas; the protobuf wire format
    /// carries tag numbers and no names, so every class here sharing the name data does not clash
    /// on the wire.
    /// </summary>
    [Serializable, ProtoContract(Name="data")]
    public class data : IExtensible
    {
        /// <summary>
        /// Backing field for tag 1; it stays 0 until set, and 0 matches DefaultValue, so an
        /// untouched message omits it.
        /// </summary>
        private int _sId;
        /// <summary>
        /// Created once and never replaced, because the property has no setter; callers add ids to
        /// this instance, and the deserializer appends into it.
        /// </summary>
        private readonly List<int> _sIdList = new List<int>();
        /// <summary>
        /// Holds any fields whose tags this contract does not declare, so they are not dropped when
        /// the object is written back out; it stays null until first needed.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// With IsRequired false and DefaultValue(0), protobuf-net skips the field when it equals
        /// 0, so a receiver cannot tell 0 from absent. TwosComplement writes a plain varint: sId =
        /// 300 becomes key 08 followed by AC 02, while any negative value takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="sId", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int sId
        {
            get
            {
                return this._sId;
            }
            set
            {
                this._sId = value;
            }
        }
        /// <summary>
        /// Not marked packed, so each element is written under its own key: a list holding 1 and 2
        /// becomes 10 01 10 02. An empty list writes nothing. Reading into an instance that already
        /// holds items appends to them rather than replacing them.
        /// </summary>
        [ProtoMember(2, Name="sIdList", DataFormat = DataFormat.TwosComplement)]
        public List<int> sIdList
        {
            get
            {
                return this._sIdList;
            }
        }
        /// <summary>
        /// Explicit IExtensible member that protobuf-net calls to store or fetch unknown fields.
        /// With createIfMissing false it returns the current object, which may be null; with true
        /// it allocates one on first use and stores it back through the ref.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
namespace c2g.C_CardchipList
{
    /// <summary>
    /// Declares no members, so an instance serializes to an empty payload, and all incoming fields
    /// land in the extension object.
    /// </summary>
    [Serializable, ProtoContract(Name="data")]
    public class data : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
namespace c2g.C_ChangeArenaCardTeam
{
    [Serializable, ProtoContract(Name="data")]
    public class data : IExtensible
    {
        /// <summary>
        /// Entries are 64-bit values, each sent as its own varint under tag 1; the list order is
        /// the order written and the order read back.
        /// </summary>
        private readonly List<long> _teamMembers = new List<long>();
        private IExtension extensionObject;
        /// <summary>
        /// Getter only, so replacing the team means clearing this list and adding entries rather
        /// than assigning a new list.
        /// </summary>
        [ProtoMember(1, Name="teamMembers", DataFormat = DataFormat.TwosComplement)]
        public List<long> teamMembers
        {
            get
            {
                return this._teamMembers;
            }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
namespace c2g.C_ChangeEndlessCardTeam
{
    [Serializable, ProtoContract(Name="data")]
    public class data : IExtensible
    {
        /// <summary>
        /// Battle and reserve members live in separate repeated fields at tags 1 and 2. Nothing in
        /// the contract stops one value from appearing in both lists, so any such check is up to
        /// the code that fills or reads them.
        /// </summary>
        private readonly List<long> _battleTeam = new List<long>();
        private readonly List<long> _reserveTeam = new List<long>();
        private IExtension extensionObject;
        [ProtoMember(1, Name="battleTeam", DataFormat = DataFormat.TwosComplement)]
        public List<long> battleTeam
        {
            get
            {
                return this._battleTeam;
            }
        }
        [ProtoMember(2, Name="reserveTeam", DataFormat = DataFormat.TwosComplement)]
        public List<long> reserveTeam
        {
            get
            {
                return this._reserveTeam;
            }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
namespace c2g.C_ChangeLevelTowerCardTeam
{
    /// <summary>
    /// Same tag numbers and element types as the endless team message, so the two encode to
    /// identical bytes for the same content. They are still distinct types where a specific one is
    /// expected.
    /// </summary>
    [Serializable, ProtoContract(Name="data")]
    public class data : IExtensible
    {
        private readonly List<long> _battleTeam = new List<long>();
        private readonly List<long> _reserveTeam = new List<long>();
        private IExtension extensionObject;
        [ProtoMember(1, Name="battleTeam", DataFormat = DataFormat.TwosComplement)]
        public List<long> battleTeam
        {
            get
            {
                return this._battleTeam;
            }
        }
        [ProtoMember(2, Name="reserveTeam", DataFormat = DataFormat.TwosComplement)]
        public List<long> reserveTeam
        {
            get
            {
                return this._reserveTeam;
            }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
namespace c2g.C_ChangePlayerIcon
{
    [Serializable, ProtoContract(Name="data")]
    public class data : IExtensible
    {
        private int _refCardID;
        private IExtension extensionObject;
        /// <summary>
        /// Single int at tag 1; 0 is the default and is left off the wire, so 0 and absent read
        /// back the same.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="refCardID", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int refCardID
        {
            get
            {
                return this._refCardID;
            }
            set
            {
                this._refCardID = value;
            }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
namespace c2g.C_Chat
{
    [Serializable, ProtoContract(Name="data")]
    public class data : IExtensible
    {
        /// <summary>
        /// Enum backing field; a new instance starts at the enum's zero value.
        /// </summary>
        private core.ProtoEnum.ChatType _chatType;
        /// <summary>
        /// Starts as the empty string rather than null, which matches DefaultValue("") so a fresh
        /// message omits content.
        /// </summary>
        private string _content = string.Empty;
        private long _toCId;
        private string _toPlayerName = string.Empty;
        private int _channel;
        private IExtension extensionObject;
        /// <summary>
        /// Required, so protobuf-net writes it even when it holds the zero value, unlike the
        /// optional fields below; the enum travels as a varint of its numeric value.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="chatType", DataFormat = DataFormat.TwosComplement)]
        public core.ProtoEnum.ChatType chatType
        {
            get
            {
                return this._chatType;
            }
            set
            {
                this._chatType = value;
            }
        }
        /// <summary>
        /// Strings travel as length-prefixed UTF-8 under key 12: content "hi" writes 12 02 68 69,
        /// and an empty string is omitted.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="content", DataFormat = DataFormat.Default), DefaultValue("")]
        public string content
        {
            get
            {
                return this._content;
            }
            set
            {
                this._content = value;
            }
        }
        /// <summary>
        /// A 64-bit id encoded as a varint under key 18; 0 is omitted, and a negative value takes
        /// ten bytes.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="toCId", DataFormat = DataFormat.TwosComplement), DefaultValue((long) 0)]
        public long toCId
        {
            get
            {
                return this._toCId;
            }
            set
            {
                this._toCId = value;
            }
        }
        /// <summary>
        /// Optional string at tag 4 with the same empty-string default and omission as content, so
        /// sending only toCId or only toPlayerName is possible at the wire level.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="toPlayerName", DataFormat = DataFormat.Default), DefaultValue("")]
        public string toPlayerName
        {
            get
            {
                return this._toPlayerName;
            }
            set
            {
                this._toPlayerName = value;
            }
        }
        /// <summary>
        /// Int at tag 5, omitted when 0.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="channel", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int channel
        {
            get
            {
                return this._channel;
            }
            set
            {
                this._channel = value;
            }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
namespace c2g.C_ChgGuildDesc
{
    [Serializable, ProtoContract(Name="data")]
    public class data : IExtensible
    {
        /// <summary>
        /// Initialized to the empty string so reading the property on a fresh or empty message
        /// never yields null from this field.
        /// </summary>
        private string _desc = string.Empty;
        private IExtension extensionObject;
        /// <summary>
        /// Length-prefixed UTF-8 at tag 1; an empty description is indistinguishable from one not
        /// sent.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="desc", DataFormat = DataFormat.Default), DefaultValue("")]
        public string desc
        {
            get
            {
                return this._desc;
            }
            set
            {
                this._desc = value;
            }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
namespace c2g.C_ChgGuildIcon
{
    [Serializable, ProtoContract(Name="data")]
    public class data : IExtensible
    {
        private int _iconID;
        private IExtension extensionObject;
        /// <summary>
        /// Int at tag 1; an icon id of 0 is not written and reads back as 0.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="iconID", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int iconID
        {
            get
            {
                return this._iconID;
            }
            set
            {
                this._iconID = value;
            }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
namespace c2g.C_ChgMemberJob
{
    [Serializable, ProtoContract(Name="data")]
    public class data : IExtensible
    {
        /// <summary>
        /// This cid is a 32-bit int, unlike the 64-bit cId in the client data message, so it cannot
        /// carry values outside the int range.
        /// </summary>
        private int _cid;
        private int _destJob;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired=false, Name="cid", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int cid
        {
            get
            {
                return this._cid;
            }
            set
            {
                this._cid = value;
            }
        }
        /// <summary>
        /// Tag 2 is independent of tag 1, and either may be omitted when 0.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="destJob", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int destJob
        {
            get
            {
                return this._destJob;
            }
            set
            {
                this._destJob = value;
            }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
namespace c2g.C_CleanSweeping
{
    [Serializable, ProtoContract(Name="data")]
    public class data : IExtensible
    {
        private int _levelID;
        private int _count;
        private IExtension extensionObject;
        /// <summary>
        /// Tags 1 and 2 are both optional varints; a message with both at 0 serializes to zero
        /// bytes.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="levelID", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int levelID
        {
            get
            {
                return this._levelID;
            }
            set
            {
                this._levelID = value;
            }
        }
        /// <summary>
        /// A count of 0 is omitted, and a negative count is still accepted by the contract and
        /// encoded in ten bytes.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="count", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int count
        {
            get
            {
                return this._count;
            }
            set
            {
                this._count = value;
            }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
namespace c2g.C_ClientData
{
    [Serializable, ProtoContract(Name="data")]
    public class data : IExtensible
    {
        private long _cId;
        private int _idx;
        private IExtension extensionObject;
        /// <summary>
        /// A 64-bit varint at tag 1, omitted when 0.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="cId", DataFormat = DataFormat.TwosComplement), DefaultValue((long) 0)]
        public long cId
        {
            get
            {
                return this._cId;
            }
            set
            {
                this._cId = value;
            }
        }
        /// <summary>
        /// Int at tag 2, independent of cId; 0 is not written.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="idx", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int idx
        {
            get
            {
                return this._idx;
            }
            set
            {
                this._idx = value;
            }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
namespace c2g.C_CommitBossFight
{
    [Serializable, ProtoContract(Name="data")]
    public class data : IExtensible
    {
        private int _sId;
        private int _damage;
        /// <summary>
        /// A repeated nested message; each element is a core.FightCheck.data written
        /// length-delimited under key 1A for tag 3. DataFormat.Default is the format protobuf-net
        /// uses for sub-messages.
        /// </summary>
        private readonly List<core.FightCheck.data> _checks = new List<core.FightCheck.data>();
        private int _bossId;
        private int _bossHp;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired=false, Name="sId", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int sId
        {
            get
            {
                return this._sId;
            }
            set
            {
                this._sId = value;
            }
        }
        /// <summary>
        /// The order of attributes on a member has no effect; this is the same optional int with
        /// default 0 as its neighbours.
        /// </summary>
        [DefaultValue(0), ProtoMember(2, IsRequired=false, Name="damage", DataFormat = DataFormat.TwosComplement)]
        public int damage
        {
            get
            {
                return this._damage;
            }
            set
            {
                this._damage = value;
            }
        }
        [ProtoMember(3, Name="checks", DataFormat = DataFormat.Default)]
        public List<core.FightCheck.data> checks
        {
            get
            {
                return this._checks;
            }
        }
        /// <summary>
        /// Boss id and HP at tags 4 and 5 follow the checks list by tag number, and each is omitted
        /// when 0.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="bossId", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int bossId
        {
            get
            {
                return this._bossId;
            }
            set
            {
                this._bossId = value;
            }
        }
        [ProtoMember(5, IsRequired=false, Name="bossHp", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int bossHp
        {
            get
            {
                return this._bossHp;
            }
            set
            {
                this._bossHp = value;
            }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
namespace c2g.C_CommitElemLevel
{
    [Serializable, ProtoContract(Name="data")]
    public class data : IExtensible
    {
        private int _id;
        /// <summary>
        /// Boolean backing field; it stays false until set.
        /// </summary>
        private bool _success;
        private readonly List<core.FightCheck.data> _checks = new List<core.FightCheck.data>();
        private int _time;
        private float _bloodPercent;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired=false, Name="id", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        /// <summary>
        /// false is the default and is omitted; true writes key 10 then 01.
        /// </summary>
        [DefaultValue(false), ProtoMember(2, IsRequired=false, Name="success", DataFormat = DataFormat.Default)]
        public bool success
        {
            get
            {
                return this._success;
            }
            set
            {
                this._success = value;
            }
        }
        [ProtoMember(3, Name="checks", DataFormat = DataFormat.Default)]
        public List<core.FightCheck.data> checks
        {
            get
            {
                return this._checks;
            }
        }
        /// <summary>
        /// Int at tag 4, written as a varint and skipped when 0.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="time", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int time
        {
            get
            {
                return this._time;
            }
            set
            {
                this._time = value;
            }
        }
        /// <summary>
        /// FixedSize makes the float a 4-byte little-endian value instead of a varint: bloodPercent
        /// = 0.5f writes key 2D followed by 00 00 00 3F, and 0f is omitted.
        /// </summary>
        [DefaultValue((float) 0f), ProtoMember(5, IsRequired=false, Name="bloodPercent", DataFormat = DataFormat.FixedSize)]
        public float bloodPercent
        {
            get
            {
                return this._bloodPercent;
            }
            set
            {
                this._bloodPercent = value;
            }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
namespace c2g.C_CommitEndlessFight
{
    [Serializable, ProtoContract(Name="data")]
    public class data : IExtensible
    {
        private int _res;
        private int _level;
        private readonly List<long> _sidList = new List<long>();
        private readonly List<int> _hpList = new List<int>();
        private readonly List<int> _rageList = new List<int>();
        /// <summary>
        /// The four lists at tags 4 to 7 are separate repeated fields. Nothing in the contract ties
        /// their lengths or indexes together, so keeping entry i of each list about the same unit
        /// is up to the code that fills and reads them.
        /// </summary>
        private readonly List<int> _isDeadList = new List<int>();
        private int _useTime;
        private int _star;
        private readonly List<core.FightCheck.data> _checks = new List<core.FightCheck.data>();
        private int _bossId;
        private int _bossHp;
        private IExtension extensionObject;
        [DefaultValue(0), ProtoMember(1, IsRequired=false, Name="res", DataFormat = DataFormat.TwosComplement)]
        public int res
        {
            get
            {
                return this._res;
            }
            set
            {
                this._res = value;
            }
        }
        [DefaultValue(0), ProtoMember(2, IsRequired=false, Name="level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get
            {
                return this._level;
            }
            set
            {
                this._level = value;
            }
        }
        /// <summary>
        /// Declared after level but given tag 3, so it is written before sidList; the tag, not its
        /// place in the class, fixes its position on the wire.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="useTime", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int useTime
        {
            get
            {
                return this._useTime;
            }
            set
            {
                this._useTime = value;
            }
        }
        /// <summary>
        /// 64-bit entries, one key per element; an empty list writes nothing.
        /// </summary>
        [ProtoMember(4, Name="sidList", DataFormat = DataFormat.TwosComplement)]
        public List<long> sidList
        {
            get
            {
                return this._sidList;
            }
        }
        [ProtoMember(5, Name="hpList", DataFormat = DataFormat.TwosComplement)]
        public List<int> hpList
        {
            get
            {
                return this._hpList;
            }
        }
        [ProtoMember(6, Name="rageList", DataFormat = DataFormat.TwosComplement)]
        public List<int> rageList
        {
            get
            {
                return this._rageList;
            }
        }
        [ProtoMember(7, Name="isDeadList", DataFormat = DataFormat.TwosComplement)]
        public List<int> isDeadList
        {
            get
            {
                return this._isDeadList;
            }
        }
        [ProtoMember(8, IsRequired=false, Name="star", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int star
        {
            get
            {
                return this._star;
            }
            set
            {
                this._star = value;
            }
        }
        /// <summary>
        /// Nested check messages at tag 9, each length-delimited; appending on read applies here
        /// too.
        /// </summary>
        [ProtoMember(9, Name="checks", DataFormat = DataFormat.Default)]
        public List<core.FightCheck.data> checks
        {
            get
            {
                return this._checks;
            }
        }
        [DefaultValue(0), ProtoMember(10, IsRequired=false, Name="bossId", DataFormat = DataFormat.TwosComplement)]
        public int bossId
        {
            get
            {
                return this._bossId;
            }
            set
            {
                this._bossId = value;
            }
        }
        /// <summary>
        /// Tag 11 needs a two-byte key on the wire because tags above 15 no longer fit in one byte;
        /// tag 11 still fits in one, key 58.
        /// </summary>
        [ProtoMember(11, IsRequired=false, Name="bossHp", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int bossHp
        {
            get
            {
                return this._bossHp;
            }
            set
            {
                this._bossHp = value;
            }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
namespace c2g.C_CommitEquipeLevel
{
    [Serializable, ProtoContract(Name="data")]
    public class data : IExtensible
    {
        private int _id;
        /// <summary>
        /// Enum backing field starting at the enum's zero value.
        /// </summary>
        private core.ProtoEnum.FightResult _fightResult;
        private readonly List<core.FightCheck.data> _checks = new List<core.FightCheck.data>();
        private IExtension extensionObject;
        [DefaultValue(0), ProtoMember(1, IsRequired=false, Name="id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        /// <summary>
        /// Required, so this enum is written even at its zero value; the optional id before it may
        /// be left off.
        /// </summary>
        [ProtoMember(2, IsRequired=true, Name="fightResult", DataFormat = DataFormat.TwosComplement)]
        public core.ProtoEnum.FightResult fightResult
        {
            get
            {
                return this._fightResult;
            }
            set
            {
                this._fightResult = value;
            }
        }
        [ProtoMember(3, Name="checks", DataFormat = DataFormat.Default)]
        public List<core.FightCheck.data> checks
        {
            get
            {
                return this._checks;
            }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
namespace c2g.C_CommitFight
{
    [Serializable, ProtoContract(Name="data")]
    public class data : IExtensible
    {
        private int _levelID;
        private int _res;
        private int _star;
        private int _useTime;
        /// <summary>
        /// Repeated int field at tag 5; like the other lists it is written one element per key and
        /// filled by appending on read.
        /// </summary>
        private readonly List<int> _placeholder = new List<int>();
        private readonly List<core.FightCheck.data> _checks = new List<core.FightCheck.data>();
        /// <summary>
        /// Team entries here are 32-bit ints, while the arena and tower team messages use 64-bit
        /// longs, so the same values cannot simply be copied across without a narrowing conversion.
        /// </summary>
        private readonly List<int> _teamMembers = new List<int>();
        private int _bossId;
        private int _bossHp;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired=false, Name="levelID", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int levelID
        {
            get
            {
                return this._levelID;
            }
            set
            {
                this._levelID = value;
            }
        }
        [DefaultValue(0), ProtoMember(2, IsRequired=false, Name="res", DataFormat = DataFormat.TwosComplement)]
        public int res
        {
            get
            {
                return this._res;
            }
            set
            {
                this._res = value;
            }
        }
        [ProtoMember(3, IsRequired=false, Name="star", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int star
        {
            get
            {
                return this._star;
            }
            set
            {
                this._star = value;
            }
        }
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="useTime", DataFormat = DataFormat.TwosComplement)]
        public int useTime
        {
            get
            {
                return this._useTime;
            }
            set
            {
                this._useTime = value;
            }
        }
        [ProtoMember(5, Name="placeholder", DataFormat = DataFormat.TwosComplement)]
        public List<int> placeholder
        {
            get
            {
                return this._placeholder;
            }
        }
        [ProtoMember(6, Name="checks", DataFormat = DataFormat.Default)]
        public List<core.FightCheck.data> checks
        {
            get
            {
                return this._checks;
            }
        }
        [ProtoMember(7, Name="teamMembers", DataFormat = DataFormat.TwosComplement)]
        public List<int> teamMembers
        {
            get
            {
                return this._teamMembers;
            }
        }
        [ProtoMember(8, IsRequired=false, Name="bossId", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int bossId
        {
            get
            {
                return this._bossId;
            }
            set
            {
                this._bossId = value;
            }
        }
        /// <summary>
        /// Optional int at tag 9, omitted when 0.
        /// </summary>
        [ProtoMember(9, IsRequired=false, Name="bossHp", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int bossHp
        {
            get
            {
                return this._bossHp;
            }
            set
            {
                this._bossHp = value;
            }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
namespace c2g.C_CommitFightResult
{
    [Serializable, ProtoContract(Name="data")]
    public class data : IExtensible
    {
        private int _levelId;
        private readonly List<int> _teamMembers = new List<int>();
        private int _mercenarySID;
        private readonly List<core.FightCheck.data> _checks = new List<core.FightCheck.data>();
        /// <summary>
        /// Repeated nested core.GuildLevelInfo.mobInfo messages at tag 5, each length-delimited.
        /// </summary>
        private readonly List<core.GuildLevelInfo.mobInfo> _mobHpList = new List<core.GuildLevelInfo.mobInfo>();
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired=false, Name="levelId", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int levelId
        {
            get
            {
                return this._levelId;
            }
            set
            {
                this._levelId = value;
            }
        }
        /// <summary>
        /// Tagged 3 although declared before mercenarySID at tag 2; protobuf-net orders output by
        /// tag, so mercenarySID is written first, and renumbering either one would break the other
        /// side's reading.
        /// </summary>
        [ProtoMember(3, Name="teamMembers", DataFormat = DataFormat.TwosComplement)]
        public List<int> teamMembers
        {
            get
            {
                return this._teamMembers;
            }
        }
        /// <summary>
        /// Optional int at tag 2, omitted when 0, so a fight with no mercenary can be sent simply
        /// by leaving it unset.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="mercenarySID", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int mercenarySID
        {
            get
            {
                return this._mercenarySID;
            }
            set
            {
                this._mercenarySID = value;
            }
        }
        [ProtoMember(4, Name="checks", DataFormat = DataFormat.Default)]
        public List<core.FightCheck.data> checks
        {
            get
            {
                return this._checks;
            }
        }
        [ProtoMember(5, Name="mobHpList", DataFormat = DataFormat.Default)]
        public List<core.GuildLevelInfo.mobInfo> mobHpList
        {
            get
            {
                return this._mobHpList;
            }
        }
        /// <summary>
        /// Same lazy extension hook as every other message here; unknown tags read from the wire
        /// are kept in extensionObject and written out again on the next serialize.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
