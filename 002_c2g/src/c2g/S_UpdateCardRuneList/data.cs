/*
 * Protobuf message pairing an optional int sId with a repeated list of int rune ids. Both are
 * encoded as two's complement varints.
 */
namespace c2g.S_UpdateCardRuneList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Zero is the default and is not written, so a reader cannot tell an sId of 0 from a missing
    /// one.
    /// </summary>
    private int _sId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sId
    {
      get { return _sId; }
      set { _sId = value; }
    }
    /// <summary>
    /// The list is not packed, so each rune id goes out as its own tag-2 entry; ids 3 and 5 become
    /// two separate entries. An empty list writes nothing, and the list is filled in place when
    /// read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _runeIds = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"runeIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> runeIds
    {
      get { return _runeIds; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
