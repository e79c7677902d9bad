/*
 * Carries four optional int fields, each named for something being open, numbered 1 to 4 and
 * written only when non-zero.
 */
namespace core.DDActivityInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _elementLvOpen = default(int);
    /// <summary>
    /// These are ints rather than bools, so values other than 0 and 1 survive the round trip. 0 is
    /// never written, and an absent field reads as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"elementLvOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int elementLvOpen
    {
      get { return _elementLvOpen; }
      set { _elementLvOpen = value; }
    }
    private int _endlessLvOpen = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endlessLvOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int endlessLvOpen
    {
      get { return _endlessLvOpen; }
      set { _endlessLvOpen = value; }
    }
    private int _goldChestOpen = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"goldChestOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goldChestOpen
    {
      get { return _goldChestOpen; }
      set { _goldChestOpen = value; }
    }
    private int _tjarenaOpen = default(int);
    /// <summary>
    /// tjarenaOpen is field 4. An instance with all fields at zero serializes to no bytes at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tjarenaOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tjarenaOpen
    {
      get { return _tjarenaOpen; }
      set { _tjarenaOpen = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net keeps fields it does not recognise here, from a sender with more fields, and
    /// writes them out again when this instance is serialized.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
