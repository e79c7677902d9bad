/*
 * Protobuf-net message consisting only of a repeated list of nested prize messages.
 */
namespace c2g.S_GiveTJAreanWinCountPrize
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Each prize becomes a length-delimited field 1 entry (tag 0x0A). With an empty list the whole
    /// message serializes to zero bytes, and reading appends to existing items.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.FightPrize.data> _prizeList = new global::System.Collections.Generic.List<core.FightPrize.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"prizeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.FightPrize.data> prizeList
    {
      get { return _prizeList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
