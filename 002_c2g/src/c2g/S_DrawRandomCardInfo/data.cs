/*
 * Protobuf-net wrapper whose only field carries a nested core.RandomCardInfo.data message as a
 * length-prefixed sub-message.
 */
namespace c2g.S_DrawRandomCardInfo{
 // protobuf
 
 [ProtoBuf.ProtoContract(Name = @"data")]
 [global::System.Serializable]
 public class data : ProtoBuf.IExtensible
 {
  
     /// <summary>
     /// Starts null, so readers should expect a missing value until it is assigned or deserialized.
     /// </summary>
     private core.RandomCardInfo.data _randomCardInfo = default(core.RandomCardInfo.data);
     [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"randomCardInfo", DataFormat = ProtoBuf.DataFormat.Default)]
     public core.RandomCardInfo.data randomCardInfo
     {
         get { return _randomCardInfo; }
         set { _randomCardInfo = value; }
     }
  private ProtoBuf.IExtension extensionObject;
     ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
    
}
