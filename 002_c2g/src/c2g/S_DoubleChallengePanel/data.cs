/*
 * Protobuf-net wrapper around one nested core.DCActivityInfo.data message, field 1, written as a
 * length-prefixed sub-message.
 */
namespace c2g.S_DoubleChallengePanel{
 // protobuf
 
 [ProtoBuf.ProtoContract(Name = @"data")]
 [global::System.Serializable]
 public class data : ProtoBuf.IExtensible
 {
  
     /// <summary>
     /// Starts null until it is assigned or filled by deserialization.
     /// </summary>
     private core.DCActivityInfo.data _info = default(core.DCActivityInfo.data);
     [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = ProtoBuf.DataFormat.Default)]
     public core.DCActivityInfo.data info
     {
         get { return _info; }
         set { _info = value; }
     }
  private ProtoBuf.IExtension extensionObject;
     ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
    
}
