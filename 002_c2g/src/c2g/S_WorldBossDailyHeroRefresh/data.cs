/*
 * Holds a list of card ids that protobuf-net fills on read or writes out as repeated field 1.
 */
namespace c2g.S_WorldBossDailyHeroRefresh
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private readonly global::System.Collections.Generic.List<int> _cardIds = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// The list is not packed, so each id gets its own tag: {5, 7} encodes as 0x08 0x05 0x08 0x07.
    /// Deserializing into an existing instance appends to the list instead of replacing it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"cardIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> cardIds
    {
      get { return _cardIds; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
