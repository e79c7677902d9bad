/*
 * Describes one equipment item as a protobuf message with eight optional numeric fields (numbers 1
 * to 8) and two repeated fields, washAttrs and enchantedAttrs, whose elements are
 * core.EquipWashAttr.data messages. Scalars equal to 0 are skipped when writing. Each list element
 * is written as its own length-delimited entry under tag 9 or 10. Both lists share one element
 * type and are told apart only by field number. Unrecognised fields survive a read-write round
 * trip through the extension object.
 */
namespace core.EquipInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// sId and equipCardId are 64-bit, unlike the other numeric fields; like them they use plain
    /// varint encoding, so any negative value costs ten bytes.
    /// </summary>
    private long _sId = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sId
    {
      get { return _sId; }
      set { _sId = value; }
    }
    private int _cellIndex = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cellIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cellIndex
    {
      get { return _cellIndex; }
      set { _cellIndex = value; }
    }
    private int _enhanceLevel = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"enhanceLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int enhanceLevel
    {
      get { return _enhanceLevel; }
      set { _enhanceLevel = value; }
    }
    private long _equipCardId = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"equipCardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long equipCardId
    {
      get { return _equipCardId; }
      set { _equipCardId = value; }
    }
    private int _refId = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"refId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int refId
    {
      get { return _refId; }
      set { _refId = value; }
    }
    /// <summary>
    /// enhanceCost has no range check, so the setter accepts negative values as readily as positive
    /// ones.
    /// </summary>
    private int _enhanceCost = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"enhanceCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int enhanceCost
    {
      get { return _enhanceCost; }
      set { _enhanceCost = value; }
    }
    private int _criticalTimes = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"criticalTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int criticalTimes
    {
      get { return _criticalTimes; }
      set { _criticalTimes = value; }
    }
    /// <summary>
    /// A rebirthTimes of 300 is written as the tag 0x40 followed by the two varint bytes 0xAC 0x02.
    /// </summary>
    private int _rebirthTimes = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rebirthTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rebirthTimes
    {
      get { return _rebirthTimes; }
      set { _rebirthTimes = value; }
    }
    /// <summary>
    /// The list properties have no setter, so deserializing fills the existing list. Merging a
    /// second message into the same instance appends its elements after those already present
    /// instead of replacing them. Callers change the contents through the returned list itself.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.EquipWashAttr.data> _washAttrs = new global::System.Collections.Generic.List<core.EquipWashAttr.data>();
    [global::ProtoBuf.ProtoMember(9, Name=@"washAttrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.EquipWashAttr.data> washAttrs
    {
      get { return _washAttrs; }
    }
    /// <summary>
    /// An empty enchantedAttrs writes nothing; two elements produce two separate field-10 entries,
    /// which are read back in the same order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.EquipWashAttr.data> _enchantedAttrs = new global::System.Collections.Generic.List<core.EquipWashAttr.data>();
    [global::ProtoBuf.ProtoMember(10, Name=@"enchantedAttrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.EquipWashAttr.data> enchantedAttrs
    {
      get { return _enchantedAttrs; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
