/*
 * A protobuf-net message with two required integers, id and state, and six optional members:
 * guildID, guildName, leftSec, a nested core.PlayerRankInfo.data challenger, a repeated integer
 * list registedGuildId and garrisonCount. Optional members are skipped on write while they hold
 * their defaults, so a freshly constructed object serializes only tags 1 and 2.
 */
namespace core.GuildStrongHold {

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
  public class data : global::ProtoBuf.IExtensible
  {
    private int _id;
    private int _state;
    private int _guildID;
    /// <summary>
    /// Initialized to string.Empty so it matches DefaultValue("") and is neither written nor null
    /// when unset.
    /// </summary>
    private string _guildName = string.Empty;
    /// <summary>
    /// Readonly and never null; deserialization adds each int read from tag 7 into this list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _registedGuildId = new global::System.Collections.Generic.List<int>();
    private int _leftSec;
    private core.PlayerRankInfo.data _challenger = null;
    private int _garrisonCount;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get {
        return _id;
      }
      set {
        _id = value;
      }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state {
      get {
        return _state;
      }
      set {
        _state = value;
      }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "guildID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guildID {
      get {
        return _guildID;
      }
      set {
        _guildID = value;
      }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guildName {
      get {
        return _guildName;
      }
      set {
        _guildName = value;
      }
    }
    
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "leftSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int leftSec {
      get {
        return _leftSec;
      }
      set {
        _leftSec = value;
      }
    }

    /// <summary>
    /// DefaultValue(null) plus a null initializer means no tag 6 is written until a challenger is
    /// assigned, and a message without tag 6 leaves it null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "challenger", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.PlayerRankInfo.data challenger {
      get {
        return _challenger;
      }
      set {
        _challenger = value;
      }
    }

    /// <summary>
    /// Not packed: each element is written with its own tag 7 key and varint, so ids 5, 7 and 9
    /// cost one key byte and one value byte each, six bytes in all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name = "registedGuildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> registedGuildId {
      get {
        return _registedGuildId;
      }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = "garrisonCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int garrisonCount {
      get {
        return _garrisonCount;
      }
      set {
        _garrisonCount = value;
      }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
