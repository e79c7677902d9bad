/*
 * Protobuf-net contract with a required GeneralErrorResult and one optional int, both varints,
 * plus a lazily created store for unknown fields.
 */
namespace c2g.S_EnterLevel{
 // protobuf
 
 [ProtoBuf.ProtoContract(Name = @"data")]
 [global::System.Serializable]
 public class data : ProtoBuf.IExtensible
 {
  
     /// <summary>
     /// Always written because it is required, including at the zero value.
     /// </summary>
     private core.ProtoEnum.GeneralErrorResult _res = default(core.ProtoEnum.GeneralErrorResult);
     [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"res", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public core.ProtoEnum.GeneralErrorResult res
     {
         get { return _res; }
         set { _res = value; }
     }
     /// <summary>
     /// A 0 equals the declared default and is omitted, so it reads back as 0 either way.
     /// </summary>
     private int _levelID = default(int);
     [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"levelID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     [global::System.ComponentModel.DefaultValue(default(int))]
     public int levelID
     {
         get { return _levelID; }
         set { _levelID = value; }
     }
  private ProtoBuf.IExtension extensionObject;
     ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
    
}
