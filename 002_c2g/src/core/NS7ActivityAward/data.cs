/*
 * Defines a message of six optional integers, tags 1 to 6, and a repeated list of
 * core.UniformItem.data at tag 7, all handled by protobuf-net. Each integer is written as a plain
 * varint and left out when it is zero. The list goes out as one tag-7 entry per item, each a
 * nested message.
 */
namespace core.NS7ActivityAward
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _awardID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"awardID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int awardID
    {
      get { return _awardID; }
      set { _awardID = value; }
    }
    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    private int _openDay = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"openDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int openDay
    {
      get { return _openDay; }
      set { _openDay = value; }
    }
    private int _achieveID = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"achieveID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int achieveID
    {
      get { return _achieveID; }
      set { _achieveID = value; }
    }
    private int _achieveCount = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"achieveCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int achieveCount
    {
      get { return _achieveCount; }
      set { _achieveCount = value; }
    }
    private int _curCount = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"curCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curCount
    {
      get { return _curCount; }
      set { _curCount = value; }
    }
    /// <summary>
    /// The list is readonly and created up front, so it is never null; protobuf-net appends decoded
    /// items to this same instance, and callers change its contents through Add or Clear. An empty
    /// list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.UniformItem.data> _itemList = new global::System.Collections.Generic.List<core.UniformItem.data>();
    /// <summary>
    /// A repeated field has no default to compare against, so there is no DefaultValue or
    /// IsRequired here; each element becomes its own length-prefixed tag-7 entry.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.UniformItem.data> itemList
    {
      get { return _itemList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This explicit interface method passes the field by ref, so the helper can create and store
    /// the extension object only when createIfMissing is true and otherwise return the current
    /// value, which may be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
