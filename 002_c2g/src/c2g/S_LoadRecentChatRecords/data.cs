/*
 * Wraps a repeated list of chat-info messages under tag 1. On read, protobuf-net fills the
 * getter-only list, decoding each element as a separate length-prefixed sub-message in wire order,
 * and unknown tags go to the extension object.
 */
namespace c2g.S_LoadRecentChatRecords
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private readonly global::System.Collections.Generic.List<core.ChatInfo.data> _chatInfoList = new global::System.Collections.Generic.List<core.ChatInfo.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"chatInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.ChatInfo.data> chatInfoList
    {
      get { return _chatInfoList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
