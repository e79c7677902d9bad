/*
 * Protobuf message returning a required error result, an optional sId and a repeated list of int
 * passive skill levels. Fields are written in tag order 1 to 3, and the list keeps the order it
 * was filled in.
 */
namespace c2g.S_UpgradeCardPassiveSkillLvl
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Always written because it is required and has no DefaultValue attribute, unlike the optional
    /// sId below.
    /// </summary>
    private core.ProtoEnum.GeneralErrorResult _res;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult res
    {
      get { return _res; }
      set { _res = value; }
    }
    /// <summary>
    /// Zero is the default and not written, so sId 0 and a missing sId look the same.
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
    /// Not packed, so each level is its own tag-3 varint entry, and position in the list is kept.
    /// Levels 2 and 4 go out as two entries in that order. An empty list writes nothing, and the
    /// list is filled in place on read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _passiveSkillLvls = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"passiveSkillLvls", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> passiveSkillLvls
    {
      get { return _passiveSkillLvls; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
