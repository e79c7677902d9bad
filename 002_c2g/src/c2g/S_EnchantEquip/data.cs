/*
 * Protobuf-net contract with a required core.ProtoEnum.EnchantEquip result, an optional int, and a
 * repeated list of core.EquipWashAttr.data. Scalars are two's-complement varints, the list entries
 * are length-prefixed sub-messages, and unknown fields are kept for round-tripping.
 */
namespace c2g.S_EnchantEquip{
 // protobuf
 
 [ProtoBuf.ProtoContract(Name = @"data")]
 [global::System.Serializable]
 public class data : ProtoBuf.IExtensible
 {
  
     /// <summary>
     /// Required, so it is written even at its zero value.
     /// </summary>
     private core.ProtoEnum.EnchantEquip _result = default(core.ProtoEnum.EnchantEquip);
     [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public core.ProtoEnum.EnchantEquip result
     {
         get { return _result; }
         set { _result = value; }
     }
     /// <summary>
     /// A 0 is the declared default and is skipped; a negative value costs ten bytes because no
     /// zigzag encoding is used.
     /// </summary>
     private int _sid = default(int);
     [global::System.ComponentModel.DefaultValue(default(int))]
     [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public int sid
     {
         get { return _sid; }
         set { _sid = value; }
     }
     /// <summary>
     /// Never null and has no setter. protobuf-net adds entries on read, so reusing an instance
     /// appends to the old entries. Clear it first when that is not wanted.
     /// </summary>
     private readonly global::System.Collections.Generic.List<core.EquipWashAttr.data> _attrs = new global::System.Collections.Generic.List<core.EquipWashAttr.data>();
     [ProtoBuf.ProtoMember(3, Name=@"attrs", DataFormat = ProtoBuf.DataFormat.Default)]
     public global::System.Collections.Generic.List<core.EquipWashAttr.data> attrs
     {
         get { return _attrs; }
     }
  private ProtoBuf.IExtension extensionObject;
     ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
    
}
