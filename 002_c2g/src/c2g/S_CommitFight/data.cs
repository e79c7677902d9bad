/*
 * Protobuf-net message for committing a fight. It has two repeated lists, card update infos at tag
 * 1 and FightPrize entries at tag 4, plus optional ints levelID, addExp, star and res and a bool
 * sucess. Only the tag numbers decide the wire layout, not member order or names. Renumbering a
 * ProtoMember therefore breaks compatibility with peers that keep the old numbers. Optional
 * scalars equal to their DefaultValue of 0 or false are left out on serialize and read back as
 * that default.
 */
namespace c2g.S_CommitFight
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net calls this parameterless constructor to create the instance; the field
    /// initializers then make both lists non-null before any tags are read.
    /// </summary>
    public data() {}

    private readonly global::System.Collections.Generic.List<core.CardTeamUpdateInfo.msg> _cardInfos = new global::System.Collections.Generic.List<core.CardTeamUpdateInfo.msg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"cardInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.CardTeamUpdateInfo.msg> cardInfos
    {
      get { return _cardInfos; }
    }
    private int _levelID = default(int);
    /// <summary>
    /// TwosComplement writes a plain varint. For example, levelID 300 becomes the key byte 0x10
    /// (tag 2 shifted left by 3, wire type 0) followed by 0xAC 0x02, while any negative value takes
    /// ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"levelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int levelID
    {
      get { return _levelID; }
      set { _levelID = value; }
    }
    private int _addExp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"addExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int addExp
    {
      get { return _addExp; }
      set { _addExp = value; }
    }
    /// <summary>
    /// Each element is written as its own length-delimited record under tag 4. An empty list writes
    /// nothing, so an empty list and an absent field look the same to the reader.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.FightPrize.data> _prizeList = new global::System.Collections.Generic.List<core.FightPrize.data>();
    [global::ProtoBuf.ProtoMember(4, Name=@"prizeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.FightPrize.data> prizeList
    {
      get { return _prizeList; }
    }
    private int _star = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    private bool _sucess = default(bool);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sucess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool sucess
    {
      get { return _sucess; }
      set { _sucess = value; }
    }
    private int _res = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int res
    {
      get { return _res; }
      set { _res = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
