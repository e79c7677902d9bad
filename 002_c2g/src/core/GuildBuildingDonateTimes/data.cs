/*
 * Carries four integer counters for a building type as a protobuf-net message named data, with
 * each property mapped to a fixed field number from 1 to 4. Every field is optional with a zero
 * default. A counter left at zero is not written, and it reads back as zero when it is absent from
 * the input.
 */
namespace core.GuildBuildingDonateTimes
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _buildingType = default(int);
    /// <summary>
    /// Field numbers, not property names, identify values on the wire, so renumbering breaks
    /// compatibility with peers that use the old numbers. TwosComplement writes a plain varint, so
    /// a negative count costs ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buildingType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buildingType
    {
      get { return _buildingType; }
      set { _buildingType = value; }
    }
    private int _donateCrystalCount = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"donateCrystalCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int donateCrystalCount
    {
      get { return _donateCrystalCount; }
      set { _donateCrystalCount = value; }
    }
    private int _donateGoldCount = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"donateGoldCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int donateGoldCount
    {
      get { return _donateGoldCount; }
      set { _donateGoldCount = value; }
    }
    private int _donateItemCount = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"donateItemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int donateItemCount
    {
      get { return _donateItemCount; }
      set { _donateItemCount = value; }
    }
    /// <summary>
    /// Holds fields that this contract does not know, so data from a newer schema survives a read
    /// and write cycle. It is created only when asked for with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
