/*
 * A protobuf-net contract carrying a repeated list of integers, named values, as field 1.
 */
namespace c2g.S_AllRefreshDailyValue
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// This list is created once and only exposed. Protobuf-net appends decoded entries to it in
    /// wire order, each as a separate tag-1 varint because packing is off.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _values = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"values", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> values
    {
      get { return _values; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
