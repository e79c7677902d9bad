/*
 * Carries seven required fields under tags 1 to 7 and four optional ones under tags 8 to 11 as a
 * protobuf-net message. Required members are written on every serialization. Optional members are
 * written only when they differ from their declared default, and a message that omits them leaves
 * 0 or an empty string in those properties.
 */
namespace core.GuildInfo
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
  public class data : global::ProtoBuf.IExtensible
  {
    private int _sid;
    private int _lv;
    /// <summary>
    /// _name and _desc have no initializer and stay null until set or read from the wire.
    /// </summary>
    private string _name;
    private string _desc;
    private int _icon;
    private int _donate;
    /// <summary>
    /// The only 64-bit number here, while every other number is 32-bit; the property type behind
    /// tag 7 has to stay in step with the peer's field for large values to fit.
    /// </summary>
    private long _createTime;
    private int _rank;
    /// <summary>
    /// Starts as string.Empty to match the DefaultValue("") on masterName, so a fresh object does
    /// not write tag 9 and an unset value reads as empty rather than null.
    /// </summary>
    private string _masterName = string.Empty;
    private int _memberCnt;
    private int _historiDonate;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sid
    {
      get { return _sid; }
      set { _sid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lv
    {
      get { return _lv; }
      set { _lv = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string desc
    {
      get { return _desc; }
      set { _desc = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="donate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int donate
    {
      get { return _donate; }
      set { _donate = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long createTime
    {
      get { return _createTime; }
      set { _createTime = value; }
    }
    /// <summary>
    /// Optional, written only when nonzero; when the wire lacks tag 8 the property keeps 0, and
    /// tags 10 and 11 behave the same way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="masterName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string masterName
    {
      get { return _masterName; }
      set { _masterName = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="memberCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int memberCnt
    {
      get { return _memberCnt; }
      set { _memberCnt = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="historiDonate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int historiDonate
    {
      get { return _historiDonate; }
      set { _historiDonate = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
