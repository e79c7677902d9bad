/*
 * Wraps a repeated list of achievement-prize-log messages under tag 1, and protobuf-net fills the
 * pre-created list in wire order. Any tags this class does not declare are held in the extension
 * object and written back when the instance is serialized again.
 */
namespace c2g.S_LoadAchievePrizeLogList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private readonly global::System.Collections.Generic.List<core.AchievementPrizeLog.data> _achievePrizeLogList = new global::System.Collections.Generic.List<core.AchievementPrizeLog.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"achievePrizeLogList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.AchievementPrizeLog.data> achievePrizeLogList
    {
      get { return _achievePrizeLogList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
