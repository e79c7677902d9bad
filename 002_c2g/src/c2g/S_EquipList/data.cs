/*
 * Protobuf-net message whose only content is a repeated list of core.EquipInfo.data under tag 1,
 * besides the unknown-field store.
 */
namespace c2g.S_EquipList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// The list is get-only and created with the object, so it exists even for an empty payload; an
    /// empty list serializes to no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.EquipInfo.data> _lst = new global::System.Collections.Generic.List<core.EquipInfo.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"lst", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.EquipInfo.data> lst
    {
      get { return _lst; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
