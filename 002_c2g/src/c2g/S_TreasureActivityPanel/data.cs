/*
 * Protobuf-net message combining an optional progressValue, a repeated list of TreasureCardInfo
 * records, a repeated list of ints, a repeated list of UniformItem records and an optional
 * currGroup, in fields 1 to 5. The three lists are getter-only and are filled by Add or during
 * decoding, and the two single ints are omitted when zero.
 */
namespace c2g.S_TreasureActivityPanel
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _progressValue = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"progressValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int progressValue
    {
      get { return _progressValue; }
      set { _progressValue = value; }
    }
    private readonly global::System.Collections.Generic.List<core.TreasureCardInfo.data> _goadCards = new global::System.Collections.Generic.List<core.TreasureCardInfo.data>();
    /// <summary>
    /// The wire name matches the property name goadCards, and each entry is written as a nested
    /// message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"goadCards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.TreasureCardInfo.data> goadCards
    {
      get { return _goadCards; }
    }
    private readonly global::System.Collections.Generic.List<int> _selectCards = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Plain ints, written with one tag per entry because the field is not packed.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"selectCards", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> selectCards
    {
      get { return _selectCards; }
    }
    private readonly global::System.Collections.Generic.List<core.UniformItem.data> _award = new global::System.Collections.Generic.List<core.UniformItem.data>();
    [global::ProtoBuf.ProtoMember(4, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.UniformItem.data> award
    {
      get { return _award; }
    }
    private int _currGroup = default(int);
    /// <summary>
    /// Zero matches DefaultValue and is skipped, so a missing field 5 reads back as zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"currGroup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currGroup
    {
      get { return _currGroup; }
      set { _currGroup = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
