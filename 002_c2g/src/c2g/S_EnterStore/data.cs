/*
 * Protobuf-net contract with a required GeneralErrorResult and one optional int, both
 * two's-complement varints, plus a lazily created extension store.
 */
namespace c2g.S_EnterStore{
 // protobuf
 
 [ProtoBuf.ProtoContract(Name = @"data")]
 [global::System.Serializable]
 public class data : ProtoBuf.IExtensible
 {
  
     /// <summary>
     /// Required, so it is written even when it holds the enum's zero value.
     /// </summary>
     private core.ProtoEnum.GeneralErrorResult _res = default(core.ProtoEnum.GeneralErrorResult);
     [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"res", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public core.ProtoEnum.GeneralErrorResult res
     {
         get { return _res; }
         set { _res = value; }
     }
     /// <summary>
     /// A 0 matches the declared default and is not sent; a value of 2 encodes as 0x10 0x02.
     /// </summary>
     private int _storeType = default(int);
     [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"storeType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     [global::System.ComponentModel.DefaultValue(default(int))]
     public int storeType
     {
         get { return _storeType; }
         set { _storeType = value; }
     }
  private ProtoBuf.IExtension extensionObject;
     ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
    
}
