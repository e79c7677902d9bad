// Reply of ArenaChestsMgr.
namespace c2g.S_GuessChestPrize
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// A zero arenaType is not written and reads back as 0, the same as when it is missing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"arenaType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int arenaType { get; set; }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"obtain", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public core.UniformItem.data obtain { get; set; } = null;
    [global::ProtoBuf.ProtoMember(3, Name=@"others", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.UniformItem.data> others { get { return _others; } }
    private readonly global::System.Collections.Generic.List<core.UniformItem.data> _others = new global::System.Collections.Generic.List<core.UniformItem.data>();

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Unknown tags read from the wire are parked in extensionObject here. That is how a reply with
    /// extra fields keeps them through a read-then-write round trip.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
