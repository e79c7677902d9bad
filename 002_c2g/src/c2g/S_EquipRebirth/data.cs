/*
 * Protobuf-net message with a required ItemRecycleResult result at tag 1 and an optional
 * RecycleItemInfo.data recycleItem at tag 2.
 */
namespace c2g.S_EquipRebirth
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private core.ProtoEnum.ItemRecycleResult _result;
    /// <summary>
    /// Because of IsRequired, result is written on every serialize, including the enum's 0 member.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.ItemRecycleResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Null means tag 2 is absent. On deserialize, a tag-2 record replaces the null with a new
    /// instance, so readers must check for null before use.
    /// </summary>
    private core.RecycleItemInfo.data _recycleItem = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"recycleItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.RecycleItemInfo.data recycleItem
    {
      get { return _recycleItem; }
      set { _recycleItem = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
