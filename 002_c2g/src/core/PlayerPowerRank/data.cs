/*
 * Defines an optional-field message of eight fields, tags 1 to 8: six 32-bit integers and the
 * strings name and guildName. protobuf-net fills the fields through the properties and writes only
 * those that differ from their DefaultValue. Tags, not property names or declaration order,
 * identify each field on the wire, so renumbering a ProtoMember breaks exchange with peers that
 * use the old numbers.
 */
namespace core.PlayerPowerRank
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// cid here is a 32-bit int, while MercenaryCardInfo carries a 64-bit cid; moving a value from
    /// that message into this one needs a range check, or values above 2,147,483,647 wrap.
    /// </summary>
    private int _cid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cid
    {
      get { return _cid; }
      set { _cid = value; }
    }
    /// <summary>
    /// Starts as "" to match its DefaultValue, so an empty name is not sent and a missing tag 3
    /// leaves "".
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _icon = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    /// <summary>
    /// fightPower is a 32-bit int written as a plain varint; the setter accepts any int, including
    /// negatives, which cost ten bytes each.
    /// </summary>
    private int _fightPower = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fightPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fightPower
    {
      get { return _fightPower; }
      set { _fightPower = value; }
    }
    private int _teamLv = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"teamLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int teamLv
    {
      get { return _teamLv; }
      set { _teamLv = value; }
    }
    private int _vipLv = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"vipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vipLv
    {
      get { return _vipLv; }
      set { _vipLv = value; }
    }
    /// <summary>
    /// guildName follows the same empty-string default rule as name, at tag 8.
    /// </summary>
    private string _guildName = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
