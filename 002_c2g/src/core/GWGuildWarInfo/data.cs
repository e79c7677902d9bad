/*
 * Carries five optional int fields as a protobuf message: status, score, rank, signupCount and
 * remainTime at numbers 1 to 5. Each one is omitted from the output when it is 0.
 */
namespace core.GWGuildWarInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// status is a raw int; the class gives its values no meaning and does no validation, so
    /// callers must agree on the codes themselves.
    /// </summary>
    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// A signupCount of 128 is written as the tag 0x20 followed by the two varint bytes 0x80 0x01.
    /// </summary>
    private int _signupCount = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"signupCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int signupCount
    {
      get { return _signupCount; }
      set { _signupCount = value; }
    }
    /// <summary>
    /// remainTime is stored as a plain int with no unit conversion here; after reading, a value of
    /// 0 cannot be told apart from an absent field.
    /// </summary>
    private int _remainTime = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"remainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int remainTime
    {
      get { return _remainTime; }
      set { _remainTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
