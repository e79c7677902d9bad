/*
 * Lists one weekly hero reference and three daily ones, each paired with a damage multiple, as
 * eight optional integer fields of a protobuf-net message. References use tags 1 to 4 and
 * multiples use tags 5 to 8. Daily slot n therefore sits at tag n+1 for its hero and tag n+5 for
 * its multiple; slot 2, for example, uses tags 3 and 7. Keeping each pair aligned is up to the
 * callers.
 */
namespace core.TrialHeroInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _weeklyHeroRefId = default(int);
    /// <summary>
    /// A reference of zero is not written, so it cannot be told apart from an unset slot.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"weeklyHeroRefId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int weeklyHeroRefId
    {
      get { return _weeklyHeroRefId; }
      set { _weeklyHeroRefId = value; }
    }
    private int _dailyHeroRefId_1 = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dailyHeroRefId_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dailyHeroRefId_1
    {
      get { return _dailyHeroRefId_1; }
      set { _dailyHeroRefId_1 = value; }
    }
    private int _dailyHeroRefId_2 = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dailyHeroRefId_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dailyHeroRefId_2
    {
      get { return _dailyHeroRefId_2; }
      set { _dailyHeroRefId_2 = value; }
    }
    private int _dailyHeroRefId_3 = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dailyHeroRefId_3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dailyHeroRefId_3
    {
      get { return _dailyHeroRefId_3; }
      set { _dailyHeroRefId_3 = value; }
    }
    private int _weeklyHeroDmgMultiple = default(int);
    /// <summary>
    /// The multiple is a whole number and no scale is applied here, so what the caller sets is what
    /// is sent. For example, 150 goes out as two varint bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"weeklyHeroDmgMultiple", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int weeklyHeroDmgMultiple
    {
      get { return _weeklyHeroDmgMultiple; }
      set { _weeklyHeroDmgMultiple = value; }
    }
    private int _dailyHeroDmgMultiple_1 = default(int);
    /// <summary>
    /// Daily multiples are numbered 1 to 3 like the references, and there is no array. A fourth
    /// slot would need new properties with tag numbers other than 1 to 8.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dailyHeroDmgMultiple_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dailyHeroDmgMultiple_1
    {
      get { return _dailyHeroDmgMultiple_1; }
      set { _dailyHeroDmgMultiple_1 = value; }
    }
    private int _dailyHeroDmgMultiple_2 = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"dailyHeroDmgMultiple_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dailyHeroDmgMultiple_2
    {
      get { return _dailyHeroDmgMultiple_2; }
      set { _dailyHeroDmgMultiple_2 = value; }
    }
    private int _dailyHeroDmgMultiple_3 = default(int);
    /// <summary>
    /// Tag 8 is the highest number used here. A new field must take an unused number for both ends
    /// to decode it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"dailyHeroDmgMultiple_3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dailyHeroDmgMultiple_3
    {
      get { return _dailyHeroDmgMultiple_3; }
      set { _dailyHeroDmgMultiple_3 = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
