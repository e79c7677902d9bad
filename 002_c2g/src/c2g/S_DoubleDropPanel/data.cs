/*
 * Protobuf-net wrapper around one nested core.DDActivityInfo.data message in field 1, which is
 * sent length-prefixed.
 */
namespace c2g.S_DoubleDropPanel{
 // protobuf
 
 [ProtoBuf.ProtoContract(Name = @"data")]
 [global::System.Serializable]
 public class data : ProtoBuf.IExtensible
 {
  
     /// <summary>
     /// Null on a new instance; deserialization or a caller must supply the nested message.
     /// </summary>
     private core.DDActivityInfo.data _info = default(core.DDActivityInfo.data);
     [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = ProtoBuf.DataFormat.Default)]
     public core.DDActivityInfo.data info
     {
         get { return _info; }
         set { _info = value; }
     }
  private ProtoBuf.IExtension extensionObject;
     ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
    
}
