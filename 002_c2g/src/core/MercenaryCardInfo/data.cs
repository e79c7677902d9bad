/*
 * Defines a protocol-buffer message of twelve optional scalar fields, tags 1 through 12, which
 * protobuf-net reads and writes through the ProtoMember attributes. Each property is a plain
 * get/set over a backing field. Each backing field starts at the value its DefaultValue attribute
 * names, so a freshly built instance equals a decoded message that carried no fields. Any tag the
 * reader does not recognise goes to the extension object, so decoding and re-encoding keeps it.
 */
namespace core.MercenaryCardInfo
{
  /// <summary>
  /// Serializable lets runtime serializers copy the private fields. The contract name is data, the
  /// same as every message shown here, so only the C# namespace tells these types apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _cardSid = default(int);
    /// <summary>
    /// TwosComplement writes the value as a plain varint. A value from 0 to 127 takes one byte
    /// after the tag, while any negative value such as -1 takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cardSid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cardSid
    {
      get { return _cardSid; }
      set { _cardSid = value; }
    }
    /// <summary>
    /// cid is the only 64-bit field in this message; it is written as a plain varint and the setter
    /// places no limit on its range.
    /// </summary>
    private long _cid = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long cid
    {
      get { return _cid; }
      set { _cid = value; }
    }
    /// <summary>
    /// The empty-string initializer matches the DefaultValue below, so an empty name is not
    /// written, and a reader that gets no tag 3 ends with "" rather than null.
    /// </summary>
    private string _playerName = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _power = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int power
    {
      get { return _power; }
      set { _power = value; }
    }
    private int _quality = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int quality
    {
      get { return _quality; }
      set { _quality = value; }
    }
    private int _starLevel = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"starLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int starLevel
    {
      get { return _starLevel; }
      set { _starLevel = value; }
    }
    private int _refId = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"refId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int refId
    {
      get { return _refId; }
      set { _refId = value; }
    }
    private int _garrPastTime = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"garrPastTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int garrPastTime
    {
      get { return _garrPastTime; }
      set { _garrPastTime = value; }
    }
    private int _income = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"income", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int income
    {
      get { return _income; }
      set { _income = value; }
    }
    private int _hired = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"hired", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hired
    {
      get { return _hired; }
      set { _hired = value; }
    }
    private int _price = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int price
    {
      get { return _price; }
      set { _price = value; }
    }
    /// <summary>
    /// Holds fields whose tags this class does not declare; it stays null until protobuf-net asks
    /// for it with createIfMissing true while reading an unknown tag.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
