// Requests and replies of ActivityTowerMgr.
namespace c2g.S_QueryLevelTowerInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public core.EndlessLevelInfo.data info { get; set; } = null;

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The interface is implemented explicitly, so this method can only be reached through an
    /// IExtensible reference. It lets protobuf-net keep fields whose tags this type does not
    /// declare, and creates that store only when createIfMissing is true. Kept fields are written
    /// back on the next serialization.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.S_QueryLevelTowerRankingList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// The property is getter-only over a readonly list, so it is never null and callers can only
    /// add to it or clear it. Deserialization appends entries in wire order, and an empty list
    /// writes no tag 1 entries.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.PlayerRankInfo.data> ranks { get { return _ranks; } }
    private readonly global::System.Collections.Generic.List<core.PlayerRankInfo.data> _ranks = new global::System.Collections.Generic.List<core.PlayerRankInfo.data>();
    /// <summary>
    /// Because IsRequired is false, protobuf-net does not write a myRank of 0, and a missing tag
    /// reads back as 0. A rank of 0 therefore cannot be told apart from an unsent one. myScore
    /// below follows the same rule.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myRank { get; set; }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"myScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myScore { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_QueryLevelTowerInfo
{
  /// <summary>
  /// This request declares no members, so its encoded body is empty. Reading one yields a fresh
  /// instance with nothing set.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}


    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_QueryLevelTowerRankingList
{
  /// <summary>
  /// Same empty shape as the info request above, so nothing in the body tells the two apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}


    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
