/*
 * Wraps a single repeated list of achievement-info messages under tag 1 for protobuf-net. The list
 * has no setter, so callers add to it rather than replace it, and unknown fields are kept in the
 * extension object.
 */
namespace c2g.S_LoadAchieveList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private readonly global::System.Collections.Generic.List<core.AchieveInfo.data> _achieveList = new global::System.Collections.Generic.List<core.AchieveInfo.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"achieveList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.AchieveInfo.data> achieveList
    {
      get { return _achieveList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
