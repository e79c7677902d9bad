/*
 * Protobuf-net contract with a required GeneralErrorResult and one optional int, both
 * two's-complement varints, plus a lazily created store for unknown fields.
 */
namespace c2g.S_EnterEquipeLevel{
 // protobuf
 
 [ProtoBuf.ProtoContract(Name = @"data")]
 [global::System.Serializable]
 public class data : ProtoBuf.IExtensible
 {
  
     /// <summary>
     /// Required, so it is written even when it holds the zero value.
     /// </summary>
     private core.ProtoEnum.GeneralErrorResult _ret = default(core.ProtoEnum.GeneralErrorResult);
     [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public core.ProtoEnum.GeneralErrorResult ret
     {
         get { return _ret; }
         set { _ret = value; }
     }
     /// <summary>
     /// Defaults to 0 and is omitted at 0; a value of 1 encodes as 0x10 0x01.
     /// </summary>
     private int _id = default(int);
     [global::System.ComponentModel.DefaultValue(default(int))]
     [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public int id
     {
         get { return _id; }
         set { _id = value; }
     }
  private ProtoBuf.IExtension extensionObject;
     ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
    
}
