/*
 * Protobuf-net contract holding one required nested core.SEActivityInfo.data message and a
 * repeated list of core.SEActivityAward.data. Each is serialized as a length-prefixed sub-message.
 */
namespace c2g.S_EN_SaltEquipPanel{
 // protobuf
 
 [ProtoBuf.ProtoContract(Name = @"data")]
 [global::System.Serializable]
 public class data : ProtoBuf.IExtensible
 {
  
     /// <summary>
     /// Null until it is assigned or populated by deserialization.
     /// </summary>
     private core.SEActivityInfo.data _info = default(core.SEActivityInfo.data);
     [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = ProtoBuf.DataFormat.Default)]
     public core.SEActivityInfo.data info
     {
         get { return _info; }
         set { _info = value; }
     }
     /// <summary>
     /// Has no setter; deserialization adds to this same list, so reading into a reused instance
     /// appends to any entries already present. An empty list produces no bytes.
     /// </summary>
     private readonly global::System.Collections.Generic.List<core.SEActivityAward.data> _awards = new global::System.Collections.Generic.List<core.SEActivityAward.data>();
     [ProtoBuf.ProtoMember(2, Name=@"awards", DataFormat = ProtoBuf.DataFormat.Default)]
     public global::System.Collections.Generic.List<core.SEActivityAward.data> awards
     {
         get { return _awards; }
     }
  private ProtoBuf.IExtension extensionObject;
     ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
    
}
