/*
 * Carries a repeated protobuf field 1, named current, of core.EndlessRankInfo.data messages.
 */
namespace c2g.S_QueryEndlessRankingList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Has no setter and is created with the object, so it is never null; entries read from input
    /// are added in arrival order, and an empty list sends nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.EndlessRankInfo.data> _current = new global::System.Collections.Generic.List<core.EndlessRankInfo.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"current", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.EndlessRankInfo.data> current
    {
      get { return _current; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
