/*
 * Protobuf-net message pairing an int cardSid, an optional nested core.CardInfo.data and a
 * repeated list of core.EquipInfo.data under tags 1 to 3. Any of the three can be missing on the
 * wire, and each then reads back as its initial value.
 */
namespace c2g.S_QueryGuildMercenaryCardEquipInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// The DefaultValue attribute matches the initializer, so protobuf-net skips a zero cardSid
    /// when writing, and a reader cannot tell zero from absent; negative values encode as ten-byte
    /// varints under TwosComplement.
    /// </summary>
    private int _cardSid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cardSid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cardSid
    {
      get { return _cardSid; }
      set { _cardSid = value; }
    }
    /// <summary>
    /// Null means field 2 is not written, so readers must check for null before using the card.
    /// </summary>
    private core.CardInfo.data _card = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"card", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.CardInfo.data card
    {
      get { return _card; }
      set { _card = value; }
    }
    /// <summary>
    /// Each equip entry is written as its own tag-3 record, not packed; deserializing adds to
    /// whatever this list already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.EquipInfo.data> _equipList = new global::System.Collections.Generic.List<core.EquipInfo.data>();
    [global::ProtoBuf.ProtoMember(3, Name=@"equipList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.EquipInfo.data> equipList
    {
      get { return _equipList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Protobuf-net stores unrecognised fields here so they survive a read-then-write round trip;
    /// with createIfMissing false it can return null when nothing was stored.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
