/*
 * A protobuf-net contract carrying one nested core.EquipInfo.data message, named newEquip, as
 * field 1.
 */
namespace c2g.S_AddEquip
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// A null newEquip matches DefaultValue(null) and is skipped. When it is set, it is sent as a
    /// length-prefixed nested message.
    /// </summary>
    private core.EquipInfo.data _newEquip = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"newEquip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.EquipInfo.data newEquip
    {
      get { return _newEquip; }
      set { _newEquip = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
