/*
 * Protobuf-net contract with a required core.ProtoEnum.EndlessResult, one optional int and a
 * repeated list of core.EndlessCardInfo.data. The list uses tag 3 here, so each entry is prefixed
 * with byte 0x1A.
 */
namespace c2g.S_EnterLevelTower{
 // protobuf
 
 [ProtoBuf.ProtoContract(Name = @"data")]
 [global::System.Serializable]
 public class data : ProtoBuf.IExtensible
 {
  
     /// <summary>
     /// Required, so it is written even at the enum's zero value.
     /// </summary>
     private core.ProtoEnum.EndlessResult _res = default(core.ProtoEnum.EndlessResult);
     [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"res", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public core.ProtoEnum.EndlessResult res
     {
         get { return _res; }
         set { _res = value; }
     }
     /// <summary>
     /// Skipped on write when it is 0, the declared default.
     /// </summary>
     private int _level = default(int);
     [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     [global::System.ComponentModel.DefaultValue(default(int))]
     public int level
     {
         get { return _level; }
         set { _level = value; }
     }
     /// <summary>
     /// Readonly and created empty. Deserialization adds to it, so a reused instance keeps its
     /// earlier entries, and an empty list writes nothing.
     /// </summary>
     private readonly global::System.Collections.Generic.List<core.EndlessCardInfo.data> _cardInfos = new global::System.Collections.Generic.List<core.EndlessCardInfo.data>();
     [ProtoBuf.ProtoMember(3, Name=@"cardInfos", DataFormat = ProtoBuf.DataFormat.Default)]
     public global::System.Collections.Generic.List<core.EndlessCardInfo.data> cardInfos
     {
         get { return _cardInfos; }
     }
  /// <summary>
  /// Keeps fields with unknown numbers for re-serialization and is created only when asked.
  /// </summary>
  private ProtoBuf.IExtension extensionObject;
     ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
    
}
