/*
 * Nine required fields, tags 1 to 9, make up this protobuf-net message: eight ints and the string
 * name under tag 4. Every field is written on each serialization, zeros included, and the class
 * does nothing beyond storing values; fields with tags it does not know are kept in the extension
 * object.
 */
namespace core.GuildMemberInfo
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
  public class data : global::ProtoBuf.IExtensible
  {
    private int _cid;
    private int _icon;
    private int _lv;
    /// <summary>
    /// The only reference-typed field; with no initializer it stays null until set or read from tag
    /// 4.
    /// </summary>
    private string _name;
    private int _lastOnlineTime;
    private int _job;
    private int _buyPowerTimes;
    private int _leftDonate;
    private int _recentDonate;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cid
    {
      get { return _cid; }
      set { _cid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lv
    {
      get { return _lv; }
      set { _lv = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Tags here follow the declaration order, but the tag, not the position, identifies a field on
    /// the wire, so changing a tag makes existing data land in a different member.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="lastOnlineTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lastOnlineTime
    {
      get { return _lastOnlineTime; }
      set { _lastOnlineTime = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int job
    {
      get { return _job; }
      set { _job = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="buyPowerTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buyPowerTimes
    {
      get { return _buyPowerTimes; }
      set { _buyPowerTimes = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="leftDonate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leftDonate
    {
      get { return _leftDonate; }
      set { _leftDonate = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="recentDonate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int recentDonate
    {
      get { return _recentDonate; }
      set { _recentDonate = value; }
    }
    /// <summary>
    /// Null until protobuf-net asks for it with createIfMissing true, which happens when reading
    /// tags this class lacks.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
