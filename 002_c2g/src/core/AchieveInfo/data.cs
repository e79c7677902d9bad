/*
 * Holds one achievement's progress as five optional integer fields numbered 1 to 5. Each is
 * written only when non-zero and reads back as 0 when absent, so a freshly constructed instance
 * serializes to an empty message.
 */
namespace core.AchieveInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _achieveId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"achieveId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int achieveId
    {
      get { return _achieveId; }
      set { _achieveId = value; }
    }
    private int _isCompleted = default(int);
    /// <summary>
    /// isCompleted is an int flag on the wire, not a bool. A value of 0 is dropped entirely, and
    /// any other value is written as a varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isCompleted", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isCompleted
    {
      get { return _isCompleted; }
      set { _isCompleted = value; }
    }
    private int _completeCount = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"completeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int completeCount
    {
      get { return _completeCount; }
      set { _completeCount = value; }
    }
    private int _extendArgument3 = default(int);
    /// <summary>
    /// Field numbers do not follow name order: extendArgument3 takes 4 and achieveCount takes 5.
    /// Decoding matches only these numbers, so changing them breaks messages exchanged with
    /// existing peers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"extendArgument3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int extendArgument3
    {
      get { return _extendArgument3; }
      set { _extendArgument3 = value; }
    }
    private int _achieveCount = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"achieveCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int achieveCount
    {
      get { return _achieveCount; }
      set { _achieveCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
