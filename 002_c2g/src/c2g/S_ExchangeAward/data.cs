/*
 * Protobuf-net message with a required GeneralErrorResult ret at tag 1 and an optional nested
 * ExchangeReward.data exchangereward at tag 2.
 */
namespace c2g.S_ExchangeAward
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
    /// exchangereward is null by default and is then omitted. Nothing here ties its presence to
    /// ret, which is sent even at 0, so a reader must check for null whatever ret holds.
    /// </summary>
    private core.ExchangeReward.data _exchangereward = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exchangereward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.ExchangeReward.data exchangereward
    {
      get { return _exchangereward; }
      set { _exchangereward = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
