/*
 * Pairs an int type with an int count as a protobuf message; it is the element type of the points
 * list in core.GWGuildRankInfo.data.
 */
namespace core.GWGuildWarInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OccupPoints")]
  public class OccupPoints : global::ProtoBuf.IExtensible
  {
    public OccupPoints() {}

    /// <summary>
    /// Both values default to 0 and are then left out, so an element with type 0 and count 0 is
    /// sent as an empty nested block.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _count = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
