/*
 * Protobuf-net message with a required ret code and an optional awardIndex, both varints;
 * awardIndex is dropped from the stream when it equals 0.
 */
namespace c2g.S_FateDrawCard
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private core.ProtoEnum.GeneralErrorResult _ret;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// Because the default is 0, an index of 0 and an absent field read back the same. Index 5
    /// becomes bytes 0x10 0x05, while -1 takes ten bytes as a two's-complement varint.
    /// </summary>
    private int _awardIndex = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"awardIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int awardIndex
    {
      get { return _awardIndex; }
      set { _awardIndex = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
