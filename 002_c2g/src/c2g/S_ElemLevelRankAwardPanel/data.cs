/*
 * Protobuf-net contract whose only field is a repeated list of core.FGActivityAward.data, with
 * each element written as its own length-prefixed sub-message under tag 1.
 */
namespace c2g.S_ElemLevelRankAwardPanel{
 // protobuf
 
 [ProtoBuf.ProtoContract(Name = @"data")]
 [global::System.Serializable]
 public class data : ProtoBuf.IExtensible
 {
  
     /// <summary>
     /// Readonly and created empty, so it is never null. Deserialization appends elements, and an
     /// empty list makes the whole message zero bytes long.
     /// </summary>
     private readonly global::System.Collections.Generic.List<core.FGActivityAward.data> _flameAwards = new global::System.Collections.Generic.List<core.FGActivityAward.data>();
     [ProtoBuf.ProtoMember(1, Name=@"flameAwards", DataFormat = ProtoBuf.DataFormat.Default)]
     public global::System.Collections.Generic.List<core.FGActivityAward.data> flameAwards
     {
         get { return _flameAwards; }
     }
  private ProtoBuf.IExtension extensionObject;
     ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
    
}
