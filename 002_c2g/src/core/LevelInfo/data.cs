/*
 * Holds per-level figures as a protobuf-net message: a reference id plus five integer fields
 * numbered 2 to 6. Every field is a 32-bit int with a zero default. A record whose fields are all
 * zero except refId serializes to only field 1.
 */
namespace core.LevelInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Field 1. A refId of zero is also omitted, so an all-zero record writes zero bytes.
    /// </summary>
    private int _refId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"refId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int refId
    {
      get { return _refId; }
      set { _refId = value; }
    }
    private int _evaluate = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"evaluate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int evaluate
    {
      get { return _evaluate; }
      set { _evaluate = value; }
    }
    /// <summary>
    /// Stored as an int with no unit stated in the code. TwosComplement keeps negative values, but
    /// each one takes ten bytes.
    /// </summary>
    private int _useTime = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"useTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int useTime
    {
      get { return _useTime; }
      set { _useTime = value; }
    }
    /// <summary>
    /// attempts, resetCount and sweepAttempts are independent counters. The class applies no limit
    /// or relation between them, so any combination round-trips unchanged.
    /// </summary>
    private int _attempts = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"attempts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int attempts
    {
      get { return _attempts; }
      set { _attempts = value; }
    }
    private int _resetCount = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"resetCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int resetCount
    {
      get { return _resetCount; }
      set { _resetCount = value; }
    }
    private int _sweepAttempts = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sweepAttempts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sweepAttempts
    {
      get { return _sweepAttempts; }
      set { _sweepAttempts = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
