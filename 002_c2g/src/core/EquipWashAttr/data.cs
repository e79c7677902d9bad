/*
 * Defines one element of the attribute lists in core.EquipInfo.data: three optional ints,
 * buffType, addition and index, at field numbers 1 to 3.
 */
namespace core.EquipWashAttr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Each element is nested inside its parent as a length-delimited block. An element whose three
    /// values are all 0 still appears as a zero-length entry and keeps its place in the list, while
    /// a lone buffType of 0 is simply left out of that block.
    /// </summary>
    private int _buffType = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buffType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buffType
    {
      get { return _buffType; }
      set { _buffType = value; }
    }
    private int _addition = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"addition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int addition
    {
      get { return _addition; }
      set { _addition = value; }
    }
    private int _index = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
