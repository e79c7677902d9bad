// Requests and replies of ItemMgr.
namespace c2g.C_EnchantEquip
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// With TwosComplement a negative sid becomes a ten-byte varint; zero is not written and reads
    /// back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sid { get; set; }
    /// <summary>
    /// Repeated field with no setter: deserializing appends into this list, so it is never null;
    /// absent means empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"locks", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> locks { get { return _locks; } }
    private readonly global::System.Collections.Generic.List<int> _locks = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"costType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int costType { get; set; }

    /// <summary>
    /// Keeps undeclared fields read from the wire so re-serializing writes them back; created only
    /// on request.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
