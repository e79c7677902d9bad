/*
 * Defines one count-threshold reward for the treasure hunt: num, a list of core.UniformItem.data,
 * and fetchStatus, under tags 1, 2 and 3. core.TreasureHuntActivity.info carries a list of these
 * under its tag 5.
 */
namespace core.TreasureHuntActivity
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"huntNumAward")]
  public class huntNumAward : global::ProtoBuf.IExtensible
  {
    public huntNumAward() {}

    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private readonly global::System.Collections.Generic.List<core.UniformItem.data> _itemList = new global::System.Collections.Generic.List<core.UniformItem.data>();
    /// <summary>
    /// There is only a getter, so callers add to or clear the existing list; the list instance
    /// cannot be swapped out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.UniformItem.data> itemList
    {
      get { return _itemList; }
    }
    private int _fetchStatus = default(int);
    /// <summary>
    /// fetchStatus is an unchecked integer. Zero is the default and is skipped on write.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fetchStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fetchStatus
    {
      get { return _fetchStatus; }
      set { _fetchStatus = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
