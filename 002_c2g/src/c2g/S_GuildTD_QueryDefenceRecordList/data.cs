/*
 * Defines a protobuf-net message carrying a repeated field 1 of core.FightReviewInfo.summary
 * entries named summaryList.
 */
namespace c2g.S_GuildTD_QueryDefenceRecordList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Each summary is written as its own length-prefixed sub-message under field 1; the list is
    /// created once, filled in place by decoding, and empty rather than null when nothing arrives.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.FightReviewInfo.summary> _summaryList = new global::System.Collections.Generic.List<core.FightReviewInfo.summary>();
    [global::ProtoBuf.ProtoMember(1, Name=@"summaryList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.FightReviewInfo.summary> summaryList
    {
      get { return _summaryList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
