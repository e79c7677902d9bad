/*
 * Protobuf message pairing an optional 64-bit sId with a required mail update type enum. Both are
 * encoded as two's complement varints.
 */
namespace c2g.S_UpdateMail
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// A long, so ids above the int range fit. Zero is the default and is not written, so a zero
    /// sId reads back like a missing one.
    /// </summary>
    private long _sId = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sId
    {
      get { return _sId; }
      set { _sId = value; }
    }
    /// <summary>
    /// Required and without a DefaultValue attribute, so protobuf-net always writes this enum, even
    /// at its zero value, unlike the optional sId.
    /// </summary>
    private core.ProtoEnum.UpdateMailType _res;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.UpdateMailType res
    {
      get { return _res; }
      set { _res = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
