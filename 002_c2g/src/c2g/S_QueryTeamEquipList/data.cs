/*
 * Defines a protobuf-net message contract named data with an optional bool success on tag 1, an
 * optional long cId on tag 2 and a repeated list of core.EquipInfo.data messages on tag 3. The
 * scalars round-trip through their setters and are omitted when false or 0; the list is filled
 * through its getter.
 */
namespace c2g.S_QueryTeamEquipList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public partial class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private bool _success;
    private long _cId;
    /// <summary>
    /// Readonly list that protobuf-net appends to on reading. Its contents are independent of
    /// success, so it can hold entries whatever that flag says.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.EquipInfo.data> _lst = new global::System.Collections.Generic.List<core.EquipInfo.data>();
    [global::System.ComponentModel.DefaultValueAttribute(false)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool success
    {
      get { return _success; }
      set { _success = value; }
    }
    [global::System.ComponentModel.DefaultValueAttribute(0L)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long cId
    {
      get { return _cId; }
      set { _cId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"lst", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.EquipInfo.data> lst
    {
      get { return _lst; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
