/*
 * Protobuf-net contract carrying a required core.ProtoEnum.EndlessResult, two optional ints and a
 * repeated list of core.EndlessCardInfo.data. The scalars are varints and are skipped when 0,
 * except the required enum. List entries are length-prefixed sub-messages under tag 4.
 */
namespace c2g.S_EnterEndless{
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
     /// A 0 is the declared default and is not serialized.
     /// </summary>
     private int _level = default(int);
     [global::System.ComponentModel.DefaultValue(default(int))]
     [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public int level
     {
         get { return _level; }
         set { _level = value; }
     }
     /// <summary>
     /// Also defaults to 0 and is left off when 0, so a receiver cannot tell "zero remaining" from
     /// "not sent".
     /// </summary>
     private int _remainCount = default(int);
     [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"remainCount", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     [global::System.ComponentModel.DefaultValue(default(int))]
     public int remainCount
     {
         get { return _remainCount; }
         set { _remainCount = value; }
     }
     /// <summary>
     /// Has no setter and is created empty. protobuf-net appends decoded entries to it, so a reused
     /// instance accumulates entries unless it is cleared.
     /// </summary>
     private readonly global::System.Collections.Generic.List<core.EndlessCardInfo.data> _cardInfos = new global::System.Collections.Generic.List<core.EndlessCardInfo.data>();
     [ProtoBuf.ProtoMember(4, Name=@"cardInfos", DataFormat = ProtoBuf.DataFormat.Default)]
     public global::System.Collections.Generic.List<core.EndlessCardInfo.data> cardInfos
     {
         get { return _cardInfos; }
     }
  private ProtoBuf.IExtension extensionObject;
     ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
    
}
