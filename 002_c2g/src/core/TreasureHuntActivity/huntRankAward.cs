/*
 * Defines one rank band of treasure hunt rewards: maxRank and minRank as tags 1 and 2, and a list
 * of core.UniformItem.data as tag 3. info holds these in rankAwards. Nothing here checks that the
 * two bounds are ordered or that bands do not overlap.
 */
namespace core.TreasureHuntActivity
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"huntRankAward")]
  public class huntRankAward : global::ProtoBuf.IExtensible
  {
    public huntRankAward() {}

    private int _maxRank = default(int);
    /// <summary>
    /// maxRank comes first on the wire. A band with both bounds at zero encodes only its items.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"maxRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxRank
    {
      get { return _maxRank; }
      set { _maxRank = value; }
    }
    private int _minRank = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"minRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int minRank
    {
      get { return _minRank; }
      set { _minRank = value; }
    }
    private readonly global::System.Collections.Generic.List<core.UniformItem.data> _itemList = new global::System.Collections.Generic.List<core.UniformItem.data>();
    /// <summary>
    /// Each element is a nested length-delimited message. An empty band writes no tag-3 entries at
    /// all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.UniformItem.data> itemList
    {
      get { return _itemList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
