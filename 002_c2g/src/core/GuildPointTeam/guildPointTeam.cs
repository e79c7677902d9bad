/*
 * Three nested protobuf-net messages form a tree: data holds an id, a repeated teamInfo list and
 * an optional reviveAmount; each teamInfo holds owner details and three repeated lists, two of
 * cardInfo and one of core.CheerCard.data; cardInfo is a flat set of seven optional integers.
 * Serializing data walks this tree, writing each list element as its own length-prefixed
 * sub-message under the list's tag, and reading rebuilds it by adding items to the lists created
 * when each object is constructed.
 */
namespace core.GuildPointTeam {

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
  public class data : global::ProtoBuf.IExtensible
  {
    private int _id;
    /// <summary>
    /// Readonly and created at construction, so teamList is never null and has no setter;
    /// protobuf-net adds the deserialized teamInfo items into this same list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<teamInfo> _teamList = new global::System.Collections.Generic.List<teamInfo>();
    private int _reviveAmount;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get {
        return _id;
      }
      set {
        _id = value;
      }
    }

    [global::ProtoBuf.ProtoMember(2, Name = "teamList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<teamInfo> teamList {
      get {
        return _teamList;
      }
    }

    /// <summary>
    /// Optional with default 0, so a reviveAmount of 0 is not written, and a message without tag 3
    /// leaves it at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "reviveAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reviveAmount {
      get {
        return _reviveAmount;
      }
      set {
        _reviveAmount = value;
      }
    }
    private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// One team entry; only position is required and the rest are optional or repeated, so a teamInfo
  /// with just a position round-trips with every other member at 0, empty or an empty list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="teamInfo")]
  public class teamInfo : global::ProtoBuf.IExtensible {
    private int _position;
    private int _ownerCid;
    /// <summary>
    /// Starts as string.Empty to match DefaultValue(""), so an unset playername is neither written
    /// nor null.
    /// </summary>
    private string _playername = string.Empty;
    /// <summary>
    /// The three lists are readonly and created empty; callers fill them with Add, and an empty
    /// list puts nothing on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<cardInfo> _battles = new global::System.Collections.Generic.List<cardInfo>();
    private readonly global::System.Collections.Generic.List<core.CheerCard.data> _cheers = new global::System.Collections.Generic.List<core.CheerCard.data>();
    private readonly global::System.Collections.Generic.List<cardInfo> _reserves = new global::System.Collections.Generic.List<cardInfo>();
    private int _teamLv;
    private int _teamPower;
    private int _playerIcon;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int position
    {
      get { return _position; }
      set { _position = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="ownerCid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ownerCid
    {
      get { return _ownerCid; }
      set { _ownerCid = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="playername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playername
    {
      get { return _playername; }
      set { _playername = value; }
    }
    /// <summary>
    /// The lists take tags 7, 9 and 8 while declared in the order battles, cheers, reserves, and
    /// the scalars below take 4 to 6; the tag is the wire identity, so source order can change
    /// freely but changing a tag makes existing data land in a different member.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name = "battles", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<cardInfo> battles
    {
      get { return _battles; }
    }

    /// <summary>
    /// Each element is written with the contract of core.CheerCard.data as a nested message under
    /// tag 9.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, Name = "cheers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.CheerCard.data> cheers
    {
      get { return _cheers; }
    }

    [global::ProtoBuf.ProtoMember(8, Name = "reserves", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<cardInfo> reserves
    {
      get { return _reserves; }
    }

    /// <summary>
    /// teamLv, teamPower and playerIcon are skipped on write when they are 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="teamLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int teamLv
    {
      get { return _teamLv; }
      set { _teamLv = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="teamPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int teamPower
    {
      get { return _teamPower; }
      set { _teamPower = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="playerIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerIcon
    {
      get { return _playerIcon; }
      set { _playerIcon = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Every member is optional with default 0, so a cardInfo whose fields are all 0 serializes to an
  /// empty sub-message that still appears once in its list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="cardInfo")]
  public class cardInfo : global::ProtoBuf.IExtensible {
    private int _cardSid;
    private int _refId;
    private int _starLevel;
    private int _quality;
    private int _level;
    private int _curHp;
    private int _maxHp;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="cardSid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cardSid
    {
      get { return _cardSid; }
      set { _cardSid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="refId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int refId
    {
      get { return _refId; }
      set { _refId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="starLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int starLevel
    {
      get { return _starLevel; }
      set { _starLevel = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int quality
    {
      get { return _quality; }
      set { _quality = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// curHp and maxHp are independent values; nothing in this class ties one to the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="curHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curHp
    {
      get { return _curHp; }
      set { _curHp = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxHp
    {
      get { return _maxHp; }
      set { _maxHp = value; }
    }
    /// <summary>
    /// Holds tags this class does not declare when reading, so they are written back unchanged;
    /// created only on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
