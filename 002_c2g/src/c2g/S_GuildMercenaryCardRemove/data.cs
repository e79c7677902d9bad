/*
 * Protobuf-net message with a single optional integer cardSid, sent as varint field 1.
 */
namespace c2g.S_GuildMercenaryCardRemove
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// A cardSid of 0 is omitted and reads back as 0; cardSid 7 is sent as 0x08 0x07.
    /// </summary>
    private int _cardSid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cardSid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cardSid
    {
      get { return _cardSid; }
      set { _cardSid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
