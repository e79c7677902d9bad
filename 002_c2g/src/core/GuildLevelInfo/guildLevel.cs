/*
 * Two protobuf-net messages live here: mobInfo, three required integers, and data, which nests a
 * core.PlayerRankInfo.data under tag 4 and a repeated list of mobInfo under tag 5. Serializing
 * data writes each list element as its own length-prefixed sub-message, and reading adds them to
 * the list that already exists on the object.
 */
namespace core.GuildLevelInfo {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="mobInfo")]
  public class mobInfo : global::ProtoBuf.IExtensible
  {
    private int _refreshId;
    private int _curHp;
    private int _maxHp;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "refreshId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int refreshId
    {
      get { return _refreshId; }
      set { _refreshId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "curHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curHp
    {
      get { return _curHp; }
      set { _curHp = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxHp
    {
      get { return _maxHp; }
      set { _maxHp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
  public class data : global::ProtoBuf.IExtensible
  {
    private int _refId;
    private int _progress;
    private int _state;
    /// <summary>
    /// Starts null and is filled only by a setter call or by deserialization of tag 4.
    /// </summary>
    private core.PlayerRankInfo.data _challenger = null;
    /// <summary>
    /// Readonly and created empty, so mobList never returns null; protobuf-net fills it through the
    /// getter by adding items, and callers change its contents with Add or Clear rather than
    /// assignment. Merging further wire data into the same object appends to the items already
    /// there.
    /// </summary>
    private readonly global::System.Collections.Generic.List<mobInfo> _mobList = new global::System.Collections.Generic.List<mobInfo>();
    private int _leftSec;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "refId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int refId
    {
      get { return _refId; }
      set { _refId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int progress
    {
      get { return _progress; }
      set { _progress = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    /// <summary>
    /// DataFormat.Default on a class type writes the nested message length-prefixed under tag 4.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "challenger", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public core.PlayerRankInfo.data challenger
    {
      get { return _challenger; }
      set { _challenger = value; }
    }
    /// <summary>
    /// No IsRequired, and an empty list writes nothing under tag 5.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name = "mobList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<mobInfo> mobList
    {
      get { return _mobList; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "leftSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leftSec {
      get {
        return _leftSec;
      }
      set {
        _leftSec = value;
      }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
