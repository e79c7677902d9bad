/*
 * Defines a protobuf-net message carrying a repeated field 1 of core.PlayerRankInfo.data entries
 * and an optional integer myRank in field 2.
 */
namespace c2g.S_GuildWar_PlayerRankList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Readonly list filled in place on decode; it is empty when field 1 is absent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.PlayerRankInfo.data> _list = new global::System.Collections.Generic.List<core.PlayerRankInfo.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.PlayerRankInfo.data> list
    {
      get { return _list; }
    }
    /// <summary>
    /// Zero is the default and is skipped on write, so a reader sees 0 both for a sent 0 and for no
    /// value.
    /// </summary>
    private int _myRank = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int myRank
    {
      get { return _myRank; }
      set { _myRank = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
