/*
 * Protobuf-net contract holding a single optional bool, plus a lazily created store for unknown
 * fields.
 */
namespace c2g.S_EncryptedData{
 // protobuf
 
 [ProtoBuf.ProtoContract(Name = @"data")]
 [global::System.Serializable]
 public class data : ProtoBuf.IExtensible
 {
  
     /// <summary>
     /// With the default false, an instance holding false serializes to zero bytes; true writes
     /// 0x08 0x01.
     /// </summary>
     private bool _succ = default(bool);
     [global::System.ComponentModel.DefaultValue(default(bool))]
     [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"succ", DataFormat = ProtoBuf.DataFormat.Default)]
     public bool succ
     {
         get { return _succ; }
         set { _succ = value; }
     }
  private ProtoBuf.IExtension extensionObject;
     ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
    
}
