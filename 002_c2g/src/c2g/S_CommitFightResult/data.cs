/*
 * Protobuf-net message holding a plst list of FightPrize entries, the int counters donate,
 * oldProgress and curProgress, and a GeneralErrorResult result. result is the only required
 * member, so every serialize writes it, even at its zero value. The three ints are dropped when
 * they are 0.
 */
namespace c2g.S_CommitFightResult
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// The list is get-only, so merging a second payload into the same object appends its entries
    /// to this list instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.FightPrize.data> _plst = new global::System.Collections.Generic.List<core.FightPrize.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"plst", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.FightPrize.data> plst
    {
      get { return _plst; }
    }
    /// <summary>
    /// An optional int like oldProgress and curProgress: a value of 0 is not written, and an absent
    /// tag reads back as 0.
    /// </summary>
    private int _donate = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"donate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int donate
    {
      get { return _donate; }
      set { _donate = value; }
    }
    private int _oldProgress = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"oldProgress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int oldProgress
    {
      get { return _oldProgress; }
      set { _oldProgress = value; }
    }
    private int _curProgress = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"curProgress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curProgress
    {
      get { return _curProgress; }
      set { _curProgress = value; }
    }
    private core.ProtoEnum.GeneralErrorResult _result;
    /// <summary>
    /// The required enum is written as the varint of its underlying int. Because IsRequired is set,
    /// a 0 value is still emitted, unlike the optional ints above.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
