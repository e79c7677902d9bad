/*
 * Defines a protobuf-net message contract named data with thirteen optional scalar members on tags
 * 1 to 13 and a repeated list of long values on tag 14. Serialization reads each public property
 * by tag, and deserialization writes back through the setters, except defendMembers, which is
 * filled through its getter. Each scalar's DefaultValue matches its field's initial value. A
 * member left at that value is not written, and one absent from the stream keeps that value after
 * reading.
 */
namespace c2g.S_QueryPlayerArenaInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public partial class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    /// <summary>
    /// Starts as string.Empty to match guildName's DefaultValue of "", so a new message and one
    /// read without tag 3 both hold an empty string.
    /// </summary>
    private string _guildName = string.Empty;
    private long _cId;
    private int _icon;
    private int _score;
    private int _ranking;
    private int _rowWin;
    private int _totalWin;
    private long _cdtime;
    private int _season;
    private int _todayFightCount;
    private int _todayResetFightCountTimes;
    private int _resetCDTimes;
    private int _remainRecoverTime;
    /// <summary>
    /// Created once and readonly: protobuf-net adds decoded elements to this list through the
    /// getter, so reading into an instance that already holds entries appends after them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _defendMembers = new global::System.Collections.Generic.List<long>();

    /// <summary>
    /// Wire order follows tag numbers, not declaration order. TwosComplement writes a plain varint,
    /// so a cId of 300 takes two bytes while any negative value takes ten.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(0L)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long cId
    {
      get { return _cId; }
      set { _cId = value; }
    }
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ranking
    {
      get { return _ranking; }
      set { _ranking = value; }
    }
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rowWin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rowWin
    {
      get { return _rowWin; }
      set { _rowWin = value; }
    }
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"totalWin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int totalWin
    {
      get { return _totalWin; }
      set { _totalWin = value; }
    }
    [global::System.ComponentModel.DefaultValueAttribute(0L)]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"cdtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long cdtime
    {
      get { return _cdtime; }
      set { _cdtime = value; }
    }
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"season", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int season
    {
      get { return _season; }
      set { _season = value; }
    }
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"todayFightCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int todayFightCount
    {
      get { return _todayFightCount; }
      set { _todayFightCount = value; }
    }
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"todayResetFightCountTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int todayResetFightCountTimes
    {
      get { return _todayResetFightCountTimes; }
      set { _todayResetFightCountTimes = value; }
    }
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"resetCDTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resetCDTimes
    {
      get { return _resetCDTimes; }
      set { _resetCDTimes = value; }
    }
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"remainRecoverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int remainRecoverTime
    {
      get { return _remainRecoverTime; }
      set { _remainRecoverTime = value; }
    }
    /// <summary>
    /// Not packed, so each entry carries its own key byte, (14 &lt;&lt; 3) | 0 = 112. Three ids
    /// give three key-varint pairs, and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, Name=@"defendMembers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> defendMembers
    {
      get { return _defendMembers; }
    }
    /// <summary>
    /// Keeps fields read from the stream under tags this contract does not declare, so
    /// re-serializing writes them back.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
		
    /// <summary>
    /// Delegates to Extensible.GetExtensionObject, which creates the store in extensionObject when
    /// createIfMissing is true and otherwise returns the current value, possibly null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
