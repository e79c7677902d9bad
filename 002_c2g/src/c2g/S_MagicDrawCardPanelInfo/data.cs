/*
 * Wraps a repeated list of activity-award messages under tag 1, the same element type as the rank
 * rewards in the level tower activity reply. Despite the singular name, the list may hold any
 * number of entries, including none.
 */
namespace c2g.S_MagicDrawCardPanelInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private readonly global::System.Collections.Generic.List<core.FGActivityAward.data> _info = new global::System.Collections.Generic.List<core.FGActivityAward.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.FGActivityAward.data> info
    {
      get { return _info; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
