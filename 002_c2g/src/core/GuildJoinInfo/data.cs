/*
 * A protobuf-net message with seven required fields under tags 1 to 7 and two optional ones, rank
 * under tag 8 and masterName under tag 9. It shares several member names with core.GuildInfo.data
 * but gives lv, name, desc, icon and memberCnt different tag numbers, so the two types cannot
 * stand in for each other on the wire.
 */
namespace core.GuildJoinInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
  public class data : global::ProtoBuf.IExtensible
  {
    private int _sid;
    private int _icon;
    private int _lv;
    private string _name;
    /// <summary>
    /// Set to string.Empty so the value equals the DefaultValue("") of tag 9; protobuf-net then
    /// skips it on write, and a message without tag 9 yields an empty string, not null.
    /// </summary>
    private string _masterName = string.Empty;
    private int _memberCnt;
    private string _desc;
    private bool _hasRequest;
    private int _rank;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sid {
      get {
        return _sid;
      }
      set {
        _sid = value;
      }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int icon {
      get {
        return _icon;
      }
      set {
        _icon = value;
      }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lv {
      get {
        return _lv;
      }
      set {
        _lv = value;
      }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get {
        return _name;
      }
      set {
        _name = value;
      }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "memberCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int memberCnt {
      get {
        return _memberCnt;
      }
      set {
        _memberCnt = value;
      }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string desc {
      get {
        return _desc;
      }
      set {
        _desc = value;
      }
    }

    /// <summary>
    /// A bool with DataFormat.Default goes out as a varint of 0 or 1; being required, false is
    /// still written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = "hasRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool hasRequest {
      get {
        return _hasRequest;
      }
      set {
        _hasRequest = value;
      }
    }
    /// <summary>
    /// Only rank and masterName are optional here; if tag 8 is missing from the wire, rank reads as
    /// 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="masterName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string masterName
    {
      get { return _masterName; }
      set { _masterName = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
