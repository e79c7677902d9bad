/*
 * Protobuf-net message with a bool success at tag 1 and a repeated list of core.RoleInfo.data at
 * tag 2. The two are independent on the wire, so roles may be present whatever success says.
 */
namespace c2g.S_RoleList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// False is skipped on write and restored from this initializer when missing.
    /// </summary>
    private bool _success = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool success
    {
      get { return _success; }
      set { _success = value; }
    }
    /// <summary>
    /// The list has no setter and is never null; each role is written as its own length-prefixed
    /// tag-2 record, and deserializing appends to the current contents.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.RoleInfo.data> _roles = new global::System.Collections.Generic.List<core.RoleInfo.data>();
    [global::ProtoBuf.ProtoMember(2, Name=@"roles", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.RoleInfo.data> roles
    {
      get { return _roles; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
