/*
 * Protobuf-net message combining an optional string key, a repeated string list and two optional
 * integers, clientType and messageType, in fields 1 to 4.
 */
namespace c2g.S_SendUniverse
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// The initializer and DefaultValue are both the empty string, so an empty key is not written
    /// and a missing key reads back as empty rather than null.
    /// </summary>
    private string _key = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string key
    {
      get { return _key; }
      set { _key = value; }
    }
    /// <summary>
    /// Read-only list: decoding adds to it, so merging data into an existing instance appends to
    /// the strings already there instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _messages = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name=@"messages", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> messages
    {
      get { return _messages; }
    }
    private int _clientType = default(int);
    /// <summary>
    /// Varint-encoded and omitted when zero; messageType below follows the same rule.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"clientType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int clientType
    {
      get { return _clientType; }
      set { _clientType = value; }
    }
    private int _messageType = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"messageType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int messageType
    {
      get { return _messageType; }
      set { _messageType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
