/*
 * Defines a protobuf-net message with one optional field 1 holding a core.FightReviewInfo.data
 * object named fightDetail, and no result code.
 */
namespace c2g.S_GuildTD_QueryDefenceRecordDetail
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Stays null when field 1 is absent, and null is not written, so a reader must check it before
    /// use.
    /// </summary>
    private core.FightReviewInfo.data _fightDetail = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fightDetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.FightReviewInfo.data fightDetail
    {
      get { return _fightDetail; }
      set { _fightDetail = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
