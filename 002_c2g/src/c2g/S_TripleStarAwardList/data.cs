/*
 * Protobuf message whose only field is a repeated list of triple star award entries under tag 1.
 * Unknown fields are kept for round trips.
 */
namespace c2g.S_TripleStarAwardList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// An empty list writes nothing, so a reader cannot tell an empty list from an absent field;
    /// both yield an empty list here.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.TripleStarAwardInfo.data> _info = new global::System.Collections.Generic.List<core.TripleStarAwardInfo.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.TripleStarAwardInfo.data> info
    {
      get { return _info; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
