/*
 * Protobuf-net message combining an optional addExp integer, a repeated list of CleanSweepingPrize
 * sub-messages and an optional flag named sucess, as fields 1 to 3.
 */
namespace c2g.S_CleanSweeping
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Dropped on write when 0; a missing field reads back as 0.
    /// </summary>
    private int _addExp = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"addExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int addExp
    {
      get { return _addExp; }
      set { _addExp = value; }
    }
    /// <summary>
    /// Readonly and created up front, so it is never null; each prize is written as its own field 2
    /// entry, and decoding appends to the list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.CleanSweepingPrize.data> _sweepPrizeList = new global::System.Collections.Generic.List<core.CleanSweepingPrize.data>();
    [global::ProtoBuf.ProtoMember(2, Name=@"sweepPrizeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.CleanSweepingPrize.data> sweepPrizeList
    {
      get { return _sweepPrizeList; }
    }
    /// <summary>
    /// Declared after the list and encoded as field 3; false is not written.
    /// </summary>
    private bool _sucess = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sucess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool sucess
    {
      get { return _sucess; }
      set { _sucess = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
