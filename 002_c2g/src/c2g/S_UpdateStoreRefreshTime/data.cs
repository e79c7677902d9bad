/*
 * Protobuf message wrapping one optional store refresh time entry as a nested message under tag 1.
 */
namespace c2g.S_UpdateStoreRefreshTime
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Null is the default and is skipped when writing. A reader that finds no tag 1 leaves this
    /// null, so callers must test for null.
    /// </summary>
    private core.StoreRefreshTime.data _refreshTime = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"refreshTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.StoreRefreshTime.data refreshTime
    {
      get { return _refreshTime; }
      set { _refreshTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
