/*
 * Protobuf-net message with a single repeated field of StoreRefreshTime records and an extension
 * store for fields this contract does not declare.
 */
namespace c2g.S_StoreRefreshTimeList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Starts empty and cannot be replaced; an empty list produces no field-1 bytes at all.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.StoreRefreshTime.data> _list = new global::System.Collections.Generic.List<core.StoreRefreshTime.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.StoreRefreshTime.data> list
    {
      get { return _list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
