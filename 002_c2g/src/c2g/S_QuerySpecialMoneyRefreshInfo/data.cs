/*
 * Defines a protobuf-net message contract named data wrapping a single repeated list of
 * core.SpecialMoneyRefreshInfo.data messages on tag 1.
 */
namespace c2g.S_QuerySpecialMoneyRefreshInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public partial class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    /// <summary>
    /// Readonly and never replaced: protobuf-net adds each decoded entry through the list getter,
    /// so two entries on the wire append two elements after any already present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.SpecialMoneyRefreshInfo.data> _list = new global::System.Collections.Generic.List<core.SpecialMoneyRefreshInfo.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.SpecialMoneyRefreshInfo.data> list
    {
      get { return _list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
