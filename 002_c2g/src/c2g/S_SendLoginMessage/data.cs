/*
 * Protobuf-net message whose only field is a repeated list of strings in field 1.
 */
namespace c2g.S_SendLoginMessage
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// No setter: protobuf-net appends decoded strings to this existing instance, each written
    /// under its own field-1 tag, and an empty list sends nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _messages = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name=@"messages", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> messages
    {
      get { return _messages; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
