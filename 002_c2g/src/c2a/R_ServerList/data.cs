/*
 * Carries a repeated list of core.ServerInfo.data entries and one optional string,
 * recommendServerIDs, as protobuf-net fields 1 and 2.
 */
namespace c2a.R_ServerList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// The list is readonly and has only a getter. protobuf-net fills this existing list while
    /// reading, adding each entry it decodes. When writing, it emits one field-1 record per entry,
    /// and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.ServerInfo.data> _servers = new global::System.Collections.Generic.List<core.ServerInfo.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"servers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.ServerInfo.data> servers
    {
      get { return _servers; }
    }
    /// <summary>
    /// Empty by default, and omitted while empty. This contract treats it as one opaque text field
    /// and gives its contents no structure.
    /// </summary>
    private string _recommendServerIDs = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"recommendServerIDs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string recommendServerIDs
    {
      get { return _recommendServerIDs; }
      set { _recommendServerIDs = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
