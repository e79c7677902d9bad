/*
 * Protobuf-net message with one repeated field of TJArenaGift records, each written as a nested
 * message under field 1.
 */
namespace c2g.S_TJArenaGiftList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// No setter, so the list object lives as long as the message; callers clear it or add to it,
    /// and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.TJArenaGift.data> _giftList = new global::System.Collections.Generic.List<core.TJArenaGift.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"giftList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.TJArenaGift.data> giftList
    {
      get { return _giftList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
