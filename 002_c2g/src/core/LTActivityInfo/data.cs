/*
 * Carries an end time and a multipleCard integer as a two-field protobuf-net message.
 */
namespace core.LTActivityInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// A 32-bit int with a zero default. An unset end time and an end time of zero look the same on
    /// the wire: the field is left out and reads back as zero.
    /// </summary>
    private int _endTime = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    private int _multipleCard = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"multipleCard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int multipleCard
    {
      get { return _multipleCard; }
      set { _multipleCard = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
