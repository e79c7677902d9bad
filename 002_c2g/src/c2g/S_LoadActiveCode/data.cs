/*
 * Carries an optional success flag and an optional code string under tags 1 and 2.
 */
namespace c2g.S_LoadActiveCode
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    /// <summary>
    /// DefaultValue marks false as the default, so protobuf-net omits the field when it is false,
    /// and a receiver that reads no tag 1 also gets false.
    /// </summary>
    private bool _success;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool success
    {
      get { return _success; }
      set { _success = value; }
    }
    /// <summary>
    /// Starts as an empty string rather than null. An empty value equals the declared default and
    /// is not written.
    /// </summary>
    private string _activeCode = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activeCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string activeCode
    {
      get { return _activeCode; }
      set { _activeCode = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
