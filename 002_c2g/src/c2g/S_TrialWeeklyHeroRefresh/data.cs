/*
 * Protobuf message carrying a repeated list of trial hero entries, each written as a
 * length-prefixed nested message under tag 1.
 */
namespace c2g.S_TrialWeeklyHeroRefresh
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// The list is created once and has no setter, so protobuf-net fills it in place while reading.
    /// Reading into a reused instance appends to entries already present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.TrialHeroInfo.data> _trialHeros = new global::System.Collections.Generic.List<core.TrialHeroInfo.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"trialHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.TrialHeroInfo.data> trialHeros
    {
      get { return _trialHeros; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
