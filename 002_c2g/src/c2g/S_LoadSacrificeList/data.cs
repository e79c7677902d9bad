/*
 * Wraps a repeated list of sacrifice-info messages under tag 1. It uses the same element type as
 * the multi-sacrifice reply but has no result code. The list is never null, and an empty one
 * writes nothing.
 */
namespace c2g.S_LoadSacrificeList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private readonly global::System.Collections.Generic.List<core.SacrificeInfo.data> _res = new global::System.Collections.Generic.List<core.SacrificeInfo.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.SacrificeInfo.data> res
    {
      get { return _res; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
