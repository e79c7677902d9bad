/*
 * Records an achievement prize entry: counts and ids as int fields plus a 64-bit sId. All are
 * optional and skipped on write when zero.
 */
namespace core.AchievementPrize
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _completeCount = default(int);
    /// <summary>
    /// Shares field names with AchieveInfo but not field numbers: here completeCount is 1 and
    /// achieveId is 3. Bytes of one type read as the other would land in different properties.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"completeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int completeCount
    {
      get { return _completeCount; }
      set { _completeCount = value; }
    }
    private int _prizeID = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"prizeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int prizeID
    {
      get { return _prizeID; }
      set { _prizeID = value; }
    }
    private int _achieveId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"achieveId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int achieveId
    {
      get { return _achieveId; }
      set { _achieveId = value; }
    }
    private long _sId = default(long);
    /// <summary>
    /// A long with TwosComplement is encoded as a plain varint, so an id of 300 takes two bytes
    /// (0xAC 0x02) after tag byte 0x20, while a negative id takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sId
    {
      get { return _sId; }
      set { _sId = value; }
    }
    private int _achieveCount = default(int);
    /// <summary>
    /// achieveCount is field 5 in both this type and AchieveInfo, and a value of 0 is left off the
    /// wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"achieveCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int achieveCount
    {
      get { return _achieveCount; }
      set { _achieveCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
