/*
 * Represents one guild's ranking row as a protobuf message: guildId, rank, icon, guildName and
 * score are optional scalars, and points at field 5 is a repeated list of
 * core.GWGuildWarInfo.OccupPoints messages. Scalars at their defaults are omitted. Each
 * OccupPoints element is written as a nested, length-delimited block carrying its own type and
 * count. Unknown fields are kept for re-serialization.
 */
namespace core.GWGuildRankInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _guildId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guildId
    {
      get { return _guildId; }
      set { _guildId = value; }
    }
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private int _icon = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private string _guildName = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }
    /// <summary>
    /// points is read-only and never null, and deserialization appends to it, so an instance reused
    /// for a second read keeps the earlier points unless the list is cleared.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.GWGuildWarInfo.OccupPoints> _points = new global::System.Collections.Generic.List<core.GWGuildWarInfo.OccupPoints>();
    [global::ProtoBuf.ProtoMember(5, Name=@"points", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.GWGuildWarInfo.OccupPoints> points
    {
      get { return _points; }
    }
    /// <summary>
    /// Member order in the class has no effect: output follows field numbers, and readers accept
    /// fields in any order.
    /// </summary>
    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
