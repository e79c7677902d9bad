/*
 * Wraps a repeated list of login-prize-info messages under tag 1. Each element is written as its
 * own length-prefixed sub-message, and an empty list adds nothing to the payload. Tags not
 * declared here are kept by the extension object.
 */
namespace c2g.S_LoginPrize
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private readonly global::System.Collections.Generic.List<core.LoginPrizeInfo.data> _loginPrizes = new global::System.Collections.Generic.List<core.LoginPrizeInfo.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"loginPrizes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.LoginPrizeInfo.data> loginPrizes
    {
      get { return _loginPrizes; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
