/*
 * Returns a repeated list of sacrifice-info messages under tag 1 together with a required result
 * enum under tag 2.
 */
namespace c2g.S_MultiSacrifice
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private readonly global::System.Collections.Generic.List<core.SacrificeInfo.data> _sacrificeInfoList = new global::System.Collections.Generic.List<core.SacrificeInfo.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"sacrificeInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.SacrificeInfo.data> sacrificeInfoList
    {
      get { return _sacrificeInfoList; }
    }
  
    /// <summary>
    /// IsRequired makes protobuf-net write the result even when it holds the enum's zero value.
    /// TwosComplement sends the enum's underlying integer as a varint, so a receiver gets a code
    /// even when the list is empty.
    /// </summary>
    private core.ProtoEnum.GeneralErrorResult _res;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult res
    {
      get { return _res; }
      set { _res = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
