/*
 * Represents one row of a ranking list as a protobuf-net message. Tags 1 to 5 are required and are
 * always written. Tags 6 to 9 are optional and are left out of the output when they hold 0 or the
 * empty string. On decode, absent optional fields stay at those same defaults, and unrecognised
 * tags are kept in the extension object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace core.FGActivityRankInfo {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : pb::IExtensible {
    public data() {}
    
    /// <summary>
    /// The position is stored as sent. This class does not check that it is positive or that rows
    /// arrive in order.
    /// </summary>
    private int _rank;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank {
      get { return _rank; }
      set { _rank = value; }
    }

    private int _cid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cid {
      get { return _cid; }
      set { _cid = value; }
    }

    /// <summary>
    /// Required but has no initializer, so it is null on a fresh instance. guildName below starts
    /// as the empty string instead.
    /// </summary>
    private string _name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }

    private int _icon;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int icon {
      get { return _icon; }
      set { _icon = value; }
    }

    private int _score;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score {
      get { return _score; }
      set { _score = value; }
    }

    /// <summary>
    /// Optional with a DefaultValue of 0, so a value of 0 is not written. After a round trip, zero
    /// and "not sent" look the same.
    /// </summary>
    private int _teamLv;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"teamLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int teamLv {
      get { return _teamLv; }
      set { _teamLv = value; }
    }

    private int _vipLv;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"vipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vipLv {
      get { return _vipLv; }
      set { _vipLv = value; }
    }

    private int _guildID;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"guildID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guildID {
      get { return _guildID; }
      set { _guildID = value; }
    }

    /// <summary>
    /// Starts as "" to match DefaultValue(""). An empty value writes nothing for tag 9, and a
    /// message without tag 9 leaves this field empty rather than null.
    /// </summary>
    private string _guildName = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
