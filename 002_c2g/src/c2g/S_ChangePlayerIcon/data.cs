/*
 * Protobuf-net message with the same fields as S_BuyGridLimit's data: a required SettingResult in
 * field 1 and an optional SettingInfo sub-message in field 2.
 */
namespace c2g.S_ChangePlayerIcon
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Always serialized, even at the enum's zero value.
    /// </summary>
    private core.ProtoEnum.SettingResult _ret;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.SettingResult ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// Null by default and then not written; a receiver reads null when field 2 is missing.
    /// </summary>
    private core.SettingInfo.data _newSetting = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"newSetting", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.SettingInfo.data newSetting
    {
      get { return _newSetting; }
      set { _newSetting = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
