/*
 * Protobuf message returning a required error result plus an optional sId and an optional
 * leaderSkillLvl. The result is always written, while the two ints are left out when zero, so
 * receivers should read res first and treat the ints as meaningful only for the results they
 * expect.
 */
namespace c2g.S_UpgradeCardLeaderSkillLvl
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Required with no DefaultValue attribute, so protobuf-net writes it every time, even at the
    /// enum's zero value.
    /// </summary>
    private core.ProtoEnum.GeneralErrorResult _res;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult res
    {
      get { return _res; }
      set { _res = value; }
    }
    /// <summary>
    /// Zero is not written, so a missing sId and sId 0 read back the same.
    /// </summary>
    private int _sId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sId
    {
      get { return _sId; }
      set { _sId = value; }
    }
    /// <summary>
    /// Two's complement varint under tag 3. Zero is skipped, so a level of 0 is indistinguishable
    /// from an absent level.
    /// </summary>
    private int _leaderSkillLvl = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"leaderSkillLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int leaderSkillLvl
    {
      get { return _leaderSkillLvl; }
      set { _leaderSkillLvl = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
