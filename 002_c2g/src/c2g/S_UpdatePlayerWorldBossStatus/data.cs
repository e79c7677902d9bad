/*
 * Protobuf message of six optional int fields under tags 1 to 6, all encoded as two's complement
 * varints. A field is written only when it is non-zero, so a reader sees 0 both for a real zero
 * and for a field the sender left out. Each value is limited to the 32-bit int range, and a
 * negative value would take ten bytes on the wire.
 */
namespace c2g.S_UpdatePlayerWorldBossStatus
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Zero is the default and is not written. A positive value such as 30 goes out as one tag byte
    /// plus one varint byte.
    /// </summary>
    private int _reviveRemainSec = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reviveRemainSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reviveRemainSec
    {
      get { return _reviveRemainSec; }
      set { _reviveRemainSec = value; }
    }
    /// <summary>
    /// Skipped when zero, so a reader that gets no tag 2 keeps 0 rather than an earlier count.
    /// </summary>
    private int _challengeTimes = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"challengeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int challengeTimes
    {
      get { return _challengeTimes; }
      set { _challengeTimes = value; }
    }
    /// <summary>
    /// A 32-bit int, so totals above int.MaxValue cannot be held here. Values up to 127 take one
    /// varint byte, and larger ones take more.
    /// </summary>
    private int _totalDamage = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"totalDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totalDamage
    {
      get { return _totalDamage; }
      set { _totalDamage = value; }
    }
    /// <summary>
    /// Zero is the default and is left off the wire; when tag 4 is absent on read, the field keeps
    /// 0.
    /// </summary>
    private int _inspiringTimes = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"inspiringTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int inspiringTimes
    {
      get { return _inspiringTimes; }
      set { _inspiringTimes = value; }
    }
    /// <summary>
    /// Encoded as a plain varint under tag 5. Zero is not written, so zero and missing are the same
    /// to a reader.
    /// </summary>
    private int _getFightCD = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"getFightCD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int getFightCD
    {
      get { return _getFightCD; }
      set { _getFightCD = value; }
    }
    /// <summary>
    /// Last field, under tag 6. Zero is skipped on write and assumed on read.
    /// </summary>
    private int _instantlyReviveTimes = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"instantlyReviveTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int instantlyReviveTimes
    {
      get { return _instantlyReviveTimes; }
      set { _instantlyReviveTimes = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
