/*
 * Defines a protobuf-net message contract named data whose only member is a repeated list of
 * core.GuildRequestInfo.data messages on tag 1.
 */
namespace c2g.S_QueryRequestInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public partial class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    /// <summary>
    /// Readonly and filled through the getter, so it is never null. An empty list writes no bytes,
    /// and each entry is a separate length-delimited record.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.GuildRequestInfo.data> _requests = new global::System.Collections.Generic.List<core.GuildRequestInfo.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"requests", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.GuildRequestInfo.data> requests
    {
      get { return _requests; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
