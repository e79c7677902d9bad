/*
 * Pairs a required inspiring result code with an optional inspiring count for protobuf-net
 * serialization.
 */
namespace c2g.S_WorldBossInspiring
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private core.ProtoEnum.WorldBossInspiringResult _res;
    /// <summary>
    /// Marked required, so this field is written on every serialize, even at the enum's zero value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.WorldBossInspiringResult res
    {
      get { return _res; }
      set { _res = value; }
    }
    private int _inspiringTimes = default(int);
    /// <summary>
    /// Optional with a default of 0, so a count of 0 is never written and a missing field reads
    /// back as 0. The two cases cannot be told apart after decoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"inspiringTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int inspiringTimes
    {
      get { return _inspiringTimes; }
      set { _inspiringTimes = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
