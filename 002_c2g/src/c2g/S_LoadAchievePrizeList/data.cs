/*
 * Wraps a repeated list of achievement-prize messages under tag 1. The list is readonly and
 * created up front, so deserializing into an existing instance appends to its items instead of
 * replacing them. An empty list is sent as no bytes.
 */
namespace c2g.S_LoadAchievePrizeList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private readonly global::System.Collections.Generic.List<core.AchievementPrize.data> _achievePrizeList = new global::System.Collections.Generic.List<core.AchievementPrize.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"achievePrizeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.AchievementPrize.data> achievePrizeList
    {
      get { return _achievePrizeList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
