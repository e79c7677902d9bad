/*
 * Defines a protobuf-net message contract named data with eight optional scalar members and one
 * repeated list of core.CardInfo.data messages. The cards list has no setter and is filled through
 * its getter; every other member round-trips through its property. Each scalar carries a
 * DefaultValue equal to its field's initial value. A false, zero or empty member is left off the
 * wire, and an absent one reads back as that value.
 */
namespace c2g.S_QueryPlayerInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public partial class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private bool _success;
    private string _name = string.Empty;
    private long _cId;
    private int _vipLvl;
    private int _teamLvl;
    private int _icon;
    /// <summary>
    /// Readonly list filled by adding decoded elements through the cards getter, so it is never
    /// null, and merging into a used instance appends.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.CardInfo.data> _cards = new global::System.Collections.Generic.List<core.CardInfo.data>();
    private string _guildName = string.Empty;
    private bool _worldBossAutoFight;

    /// <summary>
    /// A bool with DataFormat.Default encodes as a varint 0 or 1. Because false equals the
    /// DefaultValue, only true is written, as the two bytes 0x08 0x01.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(false)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool success
    {
      get { return _success; }
      set { _success = value; }
    }
    [global::System.ComponentModel.DefaultValueAttribute(0L)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long cId
    {
      get { return _cId; }
      set { _cId = value; }
    }
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"vipLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vipLvl
    {
      get { return _vipLvl; }
      set { _vipLvl = value; }
    }
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"teamLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int teamLvl
    {
      get { return _teamLvl; }
      set { _teamLvl = value; }
    }
    /// <summary>
    /// Each card is a length-delimited nested message under its own key, (6 &lt;&lt; 3) | 2 = 50,
    /// since the list is not packed.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"cards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.CardInfo.data> cards
    {
      get { return _cards; }
    }
  
    /// <summary>
    /// Declared after cards, but tags fix the wire layout: guildName is tag 7 and icon is tag 8.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    [global::System.ComponentModel.DefaultValueAttribute(false)]
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"worldBossAutoFight", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool worldBossAutoFight
    {
      get { return _worldBossAutoFight; }
      set { _worldBossAutoFight = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
