/*
 * Protobuf-net message pairing two required enums, result (tag 1, ItemCompositeResult) and type
 * (tag 4, ItemCompositeType). It also holds the optional ints gold, successobjid, failedobjid,
 * chipnum and failedchip and a bool success. Required members are written even at their zero
 * member, while optional ones are left out at 0 or false. A new member needs a tag number not used
 * here, because a reused tag would be read into the old member.
 */
namespace c2g.S_CompositeItem
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private core.ProtoEnum.ItemCompositeResult _result;
    /// <summary>
    /// The enum is written as the varint of its underlying int. With IsRequired set and no
    /// DefaultValue, every serialize includes it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.ItemCompositeResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    private int _gold = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    private bool _success = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool success
    {
      get { return _success; }
      set { _success = value; }
    }
    private core.ProtoEnum.ItemCompositeType _type;
    /// <summary>
    /// type is required like result, though declared fourth. Its tag, not its position, places it,
    /// so reordering these properties changes nothing on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.ItemCompositeType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _successobjid = default(int);
    /// <summary>
    /// successobjid and failedobjid are independent optional ints. Nothing here clears one when the
    /// other is set, so both can arrive non-zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"successobjid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int successobjid
    {
      get { return _successobjid; }
      set { _successobjid = value; }
    }
    private int _failedobjid = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"failedobjid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int failedobjid
    {
      get { return _failedobjid; }
      set { _failedobjid = value; }
    }
    private int _chipnum = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"chipnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int chipnum
    {
      get { return _chipnum; }
      set { _chipnum = value; }
    }
    /// <summary>
    /// Like chipnum, a value of 0 is not written and an absent tag reads back as 0.
    /// </summary>
    private int _failedchip = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"failedchip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int failedchip
    {
      get { return _failedchip; }
      set { _failedchip = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
