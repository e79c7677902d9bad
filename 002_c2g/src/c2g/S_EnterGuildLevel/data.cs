/*
 * Protobuf-net contract holding a required GeneralErrorResult and one optional int, plus an
 * extension store so that unknown fields survive a round trip.
 */
namespace c2g.S_EnterGuildLevel{
 // protobuf
 
 [ProtoBuf.ProtoContract(Name = @"data")]
 [global::System.Serializable]
 public class data : ProtoBuf.IExtensible
 {
  
     /// <summary>
     /// Required, so it is serialized even when it holds the enum's zero value.
     /// </summary>
     private core.ProtoEnum.GeneralErrorResult _result = default(core.ProtoEnum.GeneralErrorResult);
     [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public core.ProtoEnum.GeneralErrorResult result
     {
         get { return _result; }
         set { _result = value; }
     }
     /// <summary>
     /// Defaults to 0, which is skipped on write. Negative values take ten bytes because
     /// TwosComplement does not zigzag-encode.
     /// </summary>
     private int _levelId = default(int);
     [global::System.ComponentModel.DefaultValue(default(int))]
     [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"levelId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public int levelId
     {
         get { return _levelId; }
         set { _levelId = value; }
     }
  private ProtoBuf.IExtension extensionObject;
     ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
    
}
