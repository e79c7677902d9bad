/*
 * Protobuf-net message with one optional nested card message, length-delimited under field 1.
 */
namespace c2g.S_GuildMercenaryCardAddOrUpdate
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// null, the DefaultValue, writes nothing, and a missing field leaves card null, so card can be
    /// null after a read. A set card is sent as tag 0x0A, its byte length, then its fields.
    /// </summary>
    private core.MercenaryCardInfo.data _card = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"card", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.MercenaryCardInfo.data card
    {
      get { return _card; }
      set { _card = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
