/*
 * Protobuf-net message with an int refreshCount at tag 1 followed by a repeated list of
 * core.PlayerRankInfo.data at tag 2. On deserialize the count is set from its field, and each
 * defender record is appended to the list in wire order.
 */
namespace c2g.S_RefreshArenaDefenders
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// A count of 0 equals the default and is not written; negative counts would take ten bytes as
    /// TwosComplement varints.
    /// </summary>
    private int _refreshCount = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"refreshCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int refreshCount
    {
      get { return _refreshCount; }
      set { _refreshCount = value; }
    }
    /// <summary>
    /// The list has no setter and is never null; each element is written as a separate tag-2
    /// record, so three defenders produce three records.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.PlayerRankInfo.data> _defenders = new global::System.Collections.Generic.List<core.PlayerRankInfo.data>();
    [global::ProtoBuf.ProtoMember(2, Name=@"defenders", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.PlayerRankInfo.data> defenders
    {
      get { return _defenders; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
