/*
 * A protobuf-net message of nineteen optional fields, tags 1 to 19. It holds integer ids and
 * grades, long times named in seconds, a dead flag, a killer name, a weekly hero id and multiplier
 * beside three numbered daily ones, a day count and serverTime. Every field defaults to 0, false
 * or the empty string. A field equal to its default is not written, so a reader cannot tell a real
 * 0 from a missing field. Fields with tags this class lacks are kept in the extension object and
 * written out again.
 */
namespace core.WorldBossInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// refId and the hero refIds are ints sent as varints. Small positive ids take one or two
    /// bytes, while a negative one takes ten.
    /// </summary>
    private int _refId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"refId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int refId
    {
      get { return _refId; }
      set { _refId = value; }
    }
    /// <summary>
    /// The three ...TimeSec fields are 64-bit, so a value past int.MaxValue, such as 2147483648,
    /// travels whole. With TwosComplement they are plain varints, like the ints.
    /// </summary>
    private long _reviveTimeSec = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reviveTimeSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long reviveTimeSec
    {
      get { return _reviveTimeSec; }
      set { _reviveTimeSec = value; }
    }
    /// <summary>
    /// fightBeginTimeSec and closeFightTimeSec are separate values, and nothing in this class
    /// checks that one comes before the other.
    /// </summary>
    private long _fightBeginTimeSec = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fightBeginTimeSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long fightBeginTimeSec
    {
      get { return _fightBeginTimeSec; }
      set { _fightBeginTimeSec = value; }
    }
    private long _closeFightTimeSec = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"closeFightTimeSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long closeFightTimeSec
    {
      get { return _closeFightTimeSec; }
      set { _closeFightTimeSec = value; }
    }
    /// <summary>
    /// A bool with DataFormat.Default is a varint of 0 or 1. False equals the default and is left
    /// out, so only true appears on the wire.
    /// </summary>
    private bool _isBossDead = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isBossDead", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isBossDead
    {
      get { return _isBossDead; }
      set { _isBossDead = value; }
    }
    /// <summary>
    /// bossHp is a 32-bit int with no range check here, so a negative value is stored and sent as
    /// it is.
    /// </summary>
    private int _bossHp = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"bossHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bossHp
    {
      get { return _bossHp; }
      set { _bossHp = value; }
    }
    private int _bossGrade = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"bossGrade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bossGrade
    {
      get { return _bossGrade; }
      set { _bossGrade = value; }
    }
    private int _elementType = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"elementType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int elementType
    {
      get { return _elementType; }
      set { _elementType = value; }
    }
    /// <summary>
    /// Starts as an empty string, not null. An empty name matches DefaultValue and is not written.
    /// </summary>
    private string _bossKiller = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"bossKiller", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string bossKiller
    {
      get { return _bossKiller; }
      set { _bossKiller = value; }
    }
    /// <summary>
    /// One weekly id and multiplier (tags 10 and 14) sit beside three numbered daily ones (tags 11
    /// to 13 and 15 to 17). The suffixes _1 to _3 are the only link between an id and its
    /// multiplier.
    /// </summary>
    private int _weeklyHeroRefId = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"weeklyHeroRefId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int weeklyHeroRefId
    {
      get { return _weeklyHeroRefId; }
      set { _weeklyHeroRefId = value; }
    }
    /// <summary>
    /// The daily fields are separate properties, not a repeated field, so a fourth daily entry
    /// would need new tags rather than another list element.
    /// </summary>
    private int _dailyHeroRefId_1 = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"dailyHeroRefId_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dailyHeroRefId_1
    {
      get { return _dailyHeroRefId_1; }
      set { _dailyHeroRefId_1 = value; }
    }
    private int _dailyHeroRefId_2 = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"dailyHeroRefId_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dailyHeroRefId_2
    {
      get { return _dailyHeroRefId_2; }
      set { _dailyHeroRefId_2 = value; }
    }
    private int _dailyHeroRefId_3 = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"dailyHeroRefId_3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dailyHeroRefId_3
    {
      get { return _dailyHeroRefId_3; }
      set { _dailyHeroRefId_3 = value; }
    }
    /// <summary>
    /// The multipliers are ints, so this message carries only whole-number factors. Any scaling of
    /// them happens outside this class.
    /// </summary>
    private int _weeklyHeroDmgMultiple = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"weeklyHeroDmgMultiple", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int weeklyHeroDmgMultiple
    {
      get { return _weeklyHeroDmgMultiple; }
      set { _weeklyHeroDmgMultiple = value; }
    }
    private int _dailyHeroDmgMultiple_1 = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"dailyHeroDmgMultiple_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dailyHeroDmgMultiple_1
    {
      get { return _dailyHeroDmgMultiple_1; }
      set { _dailyHeroDmgMultiple_1 = value; }
    }
    private int _dailyHeroDmgMultiple_2 = default(int);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"dailyHeroDmgMultiple_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dailyHeroDmgMultiple_2
    {
      get { return _dailyHeroDmgMultiple_2; }
      set { _dailyHeroDmgMultiple_2 = value; }
    }
    private int _dailyHeroDmgMultiple_3 = default(int);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"dailyHeroDmgMultiple_3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dailyHeroDmgMultiple_3
    {
      get { return _dailyHeroDmgMultiple_3; }
      set { _dailyHeroDmgMultiple_3 = value; }
    }
    /// <summary>
    /// liveDays is a plain int with no bounds enforced here.
    /// </summary>
    private int _liveDays = default(int);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"liveDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int liveDays
    {
      get { return _liveDays; }
      set { _liveDays = value; }
    }
    /// <summary>
    /// serverTime is a long with no unit in its name, unlike the ...TimeSec fields, and nothing
    /// here converts between them.
    /// </summary>
    private long _serverTime = default(long);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long serverTime
    {
      get { return _serverTime; }
      set { _serverTime = value; }
    }
    /// <summary>
    /// Null until protobuf-net asks for it with createIfMissing set, which happens when a field
    /// with an unknown tag is read. That field is then written out again along with the known ones.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
