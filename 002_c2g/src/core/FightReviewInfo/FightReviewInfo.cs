/*
 * Defines three protobuf-net messages for fight results. data holds a result code, an id, two
 * optional factionSideInfo fields, a prize list and an optional damage sub-message. summary
 * describes a stored fight with required id, type, result, save time, score change and one side,
 * plus an optional second side. Both sides of a summary are summarySideInfo objects. Nested
 * messages are written only when they are non-null, and each class keeps unknown tags in its own
 * extension store.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace core.FightReviewInfo {

  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : pb::IExtensible {
    public data() {}
    
    /// <summary>
    /// Every scalar in data is optional with a default of 0. A result or id of 0 is therefore not
    /// written, and it reads back as 0 when the tag is absent.
    /// </summary>
    private int _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result {
      get { return _result; }
      set { _result = value; }
    }

    private int _refId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"refId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int refId {
      get { return _refId; }
      set { _refId = value; }
    }

    /// <summary>
    /// No member of data uses tags 3 or 4. challenger and defender take tags 5 and 6 and are
    /// omitted when null, so code reading them must allow for null.
    /// </summary>
    private factionSideInfo _challenger;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"challenger", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public factionSideInfo challenger {
      get { return _challenger; }
      set { _challenger = value; }
    }

    private factionSideInfo _defender;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"defender", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public factionSideInfo defender {
      get { return _defender; }
      set { _defender = value; }
    }

    /// <summary>
    /// Each tag-7 entry is decoded into the prize message defined earlier and appended to this
    /// readonly list.
    /// </summary>
    private readonly scg::List<core.FightPrize.data> _reward = new scg::List<core.FightPrize.data>();
    [global::ProtoBuf.ProtoMember(7, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<core.FightPrize.data> reward {
      get { return _reward; }
    }

    /// <summary>
    /// DefaultValue(null) means a null reference writes nothing. A message without tag 8 leaves
    /// this field null.
    /// </summary>
    private core.SimpleFightReview.data _damageInfo;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"damageInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.SimpleFightReview.data damageInfo {
      get { return _damageInfo; }
      set { _damageInfo = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Unlike data, most members of summary are required, so they are written even when they hold
  /// zero.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"summary")]
  public class summary : pb::IExtensible {
    public summary() {}
    
    /// <summary>
    /// A 64-bit long encoded as a two's-complement varint. Ids beyond the int range round-trip
    /// intact, and negative values take ten bytes.
    /// </summary>
    private long _fightId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"fightId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long fightId {
      get { return _fightId; }
      set { _fightId = value; }
    }

    private int _fightType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"fightType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fightType {
      get { return _fightType; }
      set { _fightType = value; }
    }

    private int _result;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int result {
      get { return _result; }
      set { _result = value; }
    }

    private long _saveTime;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"saveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long saveTime {
      get { return _saveTime; }
      set { _saveTime = value; }
    }

    /// <summary>
    /// Carries tag 6 because tag 5 belongs to ourInfo further down. Tags 7 and 8 are not used in
    /// this class.
    /// </summary>
    private int _scoreDelta;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"scoreDelta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int scoreDelta {
      get { return _scoreDelta; }
      set { _scoreDelta = value; }
    }

    /// <summary>
    /// A required sub-message under tag 9 with no initializer, so a new instance holds null here
    /// until it is assigned or decoded.
    /// </summary>
    private summarySideInfo _sideInfo;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"sideInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public summarySideInfo sideInfo {
      get { return _sideInfo; }
      set { _sideInfo = value; }
    }

    /// <summary>
    /// Has the same type as sideInfo but is optional and omitted when null. A decoded summary may
    /// therefore carry one side or both.
    /// </summary>
    private summarySideInfo _ourInfo;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ourInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public summarySideInfo ourInfo {
      get { return _ourInfo; }
      set { _ourInfo = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One participant's display details. summary uses this type for both sideInfo and ourInfo.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"summarySideInfo")]
  public class summarySideInfo : pb::IExtensible {
    public summarySideInfo() {}
    
    /// <summary>
    /// A 64-bit value, so ids above int.MaxValue survive. The rank row message stores its cid as an
    /// int, so copying from this field into that one needs a narrowing cast.
    /// </summary>
    private long _cid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long cid {
      get { return _cid; }
      set { _cid = value; }
    }

    private int _icon;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int icon {
      get { return _icon; }
      set { _icon = value; }
    }

    private string _name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }

    private int _teamLevel;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"teamLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int teamLevel {
      get { return _teamLevel; }
      set { _teamLevel = value; }
    }

    private int _score;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score {
      get { return _score; }
      set { _score = value; }
    }

    private int _vipLv;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"vipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vipLv {
      get { return _vipLv; }
      set { _vipLv = value; }
    }

    private int _guildID;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"guildID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guildID {
      get { return _guildID; }
      set { _guildID = value; }
    }

    /// <summary>
    /// Starts as "" to match its DefaultValue, so an unset guild name is not written. A missing tag
    /// 8 reads back as empty rather than null.
    /// </summary>
    private string _guildName = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guildName {
      get { return _guildName; }
      set { _guildName = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion

}

#pragma warning restore 1591, 0612, 3021
#endregion
