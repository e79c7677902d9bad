/*
 * Protobuf-net message carrying a required ret code, an optional teamType integer, two repeated
 * integer lists and a repeated list of nested cheerCards messages. The three lists are fixed
 * instances behind getter-only properties, so deserialization appends to them and callers edit
 * them in place.
 */
namespace c2g.S_GetCardTeam
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private core.ProtoEnum.GeneralErrorResult _ret;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// A teamType of 0 is omitted from the stream.
    /// </summary>
    private int _teamType = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"teamType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int teamType
    {
      get { return _teamType; }
      set { _teamType = value; }
    }
    /// <summary>
    /// Not packed: each integer gets its own tag, so [3, 5] becomes 0x18 0x03 0x18 0x05, and
    /// duplicates and order are kept as given.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _battleCards = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"battleCards", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> battleCards
    {
      get { return _battleCards; }
    }
    /// <summary>
    /// Same unpacked encoding under field 4 (tag 0x20); an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _reserveCards = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(4, Name=@"reserveCards", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> reserveCards
    {
      get { return _reserveCards; }
    }
    /// <summary>
    /// Each nested message is written length-delimited as field 5 (tag 0x2A).
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.CheerCard.data> _cheerCards = new global::System.Collections.Generic.List<core.CheerCard.data>();
    [global::ProtoBuf.ProtoMember(5, Name=@"cheerCards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.CheerCard.data> cheerCards
    {
      get { return _cheerCards; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
