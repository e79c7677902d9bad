/*
 * Protobuf-net message holding a single repeated list of long values in field 1.
 */
namespace c2g.S_TakedownEquipList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Not packed: each long is written as a varint with its own tag, so n values cost n tags;
    /// decoding appends to this instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _sId = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(1, Name=@"sId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> sId
    {
      get { return _sId; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
