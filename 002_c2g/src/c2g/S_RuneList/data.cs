/*
 * Protobuf-net message holding one repeated field, lst at tag 1, of core.RuneInfo.data entries in
 * list order.
 */
namespace c2g.S_RuneList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// The list is readonly and never null; an empty list writes nothing, and on read the entries
    /// are appended to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.RuneInfo.data> _lst = new global::System.Collections.Generic.List<core.RuneInfo.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"lst", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.RuneInfo.data> lst
    {
      get { return _lst; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
