/*
 * Carries part of the boss level data together with a multi flag: ids, the flag, an expiry, a
 * grade and a reference id, numbered 1 to 6 for protobuf-net. As in BossLevelInfo, zero and false
 * values are left out, but the field numbers differ, so bytes from one type must not be decoded as
 * the other.
 */
namespace core.BossLevelInfoForPrize
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _sId = default(int);
    /// <summary>
    /// sId is an int at field 1, matching BossLevelInfo.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sId
    {
      get { return _sId; }
      set { _sId = value; }
    }
    private int _ownerId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ownerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ownerId
    {
      get { return _ownerId; }
      set { _ownerId = value; }
    }
    private bool _isMulti = default(bool);
    /// <summary>
    /// isMulti sits at field 3, which BossLevelInfo uses for attempts.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isMulti", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isMulti
    {
      get { return _isMulti; }
      set { _isMulti = value; }
    }
    private long _expiredTime = default(long);
    /// <summary>
    /// expiredTime is field 4 here versus 5 in BossLevelInfo. It stays a long varint, and 0 is not
    /// written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"expiredTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long expiredTime
    {
      get { return _expiredTime; }
      set { _expiredTime = value; }
    }
    private int _bossGrade = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"bossGrade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bossGrade
    {
      get { return _bossGrade; }
      set { _bossGrade = value; }
    }
    private int _refId = default(int);
    /// <summary>
    /// A refId of 0 is left out, so an absent field and a zero reference read back the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"refId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int refId
    {
      get { return _refId; }
      set { _refId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
