/*
 * Wraps one required cheer-card message under tag 1, written as a length-prefixed sub-message.
 * Unknown tags are kept in the extension object, so they survive deserializing and then
 * serializing the instance again.
 */
namespace c2g.S_NotifyCheerNoUnlock
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private core.CheerCard.data _cheer;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cheer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public core.CheerCard.data cheer
    {
      get { return _cheer; }
      set { _cheer = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
