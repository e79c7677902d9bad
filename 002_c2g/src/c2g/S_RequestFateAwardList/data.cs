/*
 * Protobuf-net message with a required enum ret at tag 1, three optional ints (cardSid,
 * refreshNum, remainDrawNum) at tags 2 to 4, and a repeated core.UniformItem.data list at tag 5.
 * Only ret is written unconditionally. The ints are skipped when zero, and the list contributes
 * one record per element. On deserialize each int is restored from its initializer if absent, and
 * the awards are appended to the existing list.
 */
namespace c2g.S_RequestFateAwardList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Required, so protobuf-net writes ret even when it holds the enum's zero value.
    /// </summary>
    private core.ProtoEnum.GeneralErrorResult _ret;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// Zero matches DefaultValue and is omitted, so 0 and absent read back the same.
    /// </summary>
    private int _cardSid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cardSid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cardSid
    {
      get { return _cardSid; }
      set { _cardSid = value; }
    }
    /// <summary>
    /// TwosComplement varint; a negative count would occupy ten bytes, and 0 is skipped.
    /// </summary>
    private int _refreshNum = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"refreshNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int refreshNum
    {
      get { return _refreshNum; }
      set { _refreshNum = value; }
    }
    /// <summary>
    /// Same default rule: a remainDrawNum of 0 is not written and reads back as 0 from this
    /// initializer.
    /// </summary>
    private int _remainDrawNum = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"remainDrawNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int remainDrawNum
    {
      get { return _remainDrawNum; }
      set { _remainDrawNum = value; }
    }
    /// <summary>
    /// The list has no setter and is never null; each award becomes a separate length-prefixed
    /// tag-5 record in list order, so two awards give two records.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.UniformItem.data> _awards = new global::System.Collections.Generic.List<core.UniformItem.data>();
    [global::ProtoBuf.ProtoMember(5, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.UniformItem.data> awards
    {
      get { return _awards; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
