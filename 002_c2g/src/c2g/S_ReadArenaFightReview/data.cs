/*
 * Defines a protobuf-net message contract named data with three optional long members on tags 1 to
 * 3, a required nested core.FightReviewInfo.data on tag 4 and a required
 * core.ProtoEnum.GeneralErrorResult on tag 5. The longs are omitted when 0, and the two required
 * members are written on every serialization.
 */
namespace c2g.S_ReadArenaFightReview
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public partial class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private long _cId;
    private long _fightId;
    private long _saveTime;
    /// <summary>
    /// Starts null and is set only through the fightReview property. As a nested message it is
    /// written length-delimited under key (4 &lt;&lt; 3) | 2 = 34.
    /// </summary>
    private core.FightReviewInfo.data _fightReview;
    private core.ProtoEnum.GeneralErrorResult _result;
    [global::System.ComponentModel.DefaultValueAttribute(0L)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long cId
    {
      get { return _cId; }
      set { _cId = value; }
    }
    [global::System.ComponentModel.DefaultValueAttribute(0L)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fightId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long fightId
    {
      get { return _fightId; }
      set { _fightId = value; }
    }
    /// <summary>
    /// A long saveTime is a plain varint here, so any positive value up to 2^63 - 1 fits in at most
    /// nine bytes, while negative values take ten.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(0L)]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"saveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long saveTime
    {
      get { return _saveTime; }
      set { _saveTime = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"fightReview", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public core.FightReviewInfo.data fightReview
    {
      get { return _fightReview; }
      set { _fightReview = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
