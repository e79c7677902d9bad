/*
 * Protobuf-net contract carrying a required core.ProtoEnum.EnhanceEquipResult, an optional 64-bit
 * id, an optional int count and a repeated list of core.EnhanceEquipInfo.data. Optional scalars
 * equal to their zero defaults are not written. List entries go out as length-prefixed
 * sub-messages under tag 4.
 */
namespace c2g.S_EnhanceEquip{
 // protobuf
 
 [ProtoBuf.ProtoContract(Name = @"data")]
 [global::System.Serializable]
 public class data : ProtoBuf.IExtensible
 {
  
     /// <summary>
     /// Required, so it is written at any value, including zero.
     /// </summary>
     private core.ProtoEnum.EnhanceEquipResult _res = default(core.ProtoEnum.EnhanceEquipResult);
     [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"res", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public core.ProtoEnum.EnhanceEquipResult res
     {
         get { return _res; }
         set { _res = value; }
     }
     /// <summary>
     /// A long, so it is encoded as an int64 varint and can hold ids beyond the int range; a 0 is
     /// treated as the default and left out.
     /// </summary>
     private long _sId = default(long);
     [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     [global::System.ComponentModel.DefaultValue(default(long))]
     public long sId
     {
         get { return _sId; }
         set { _sId = value; }
     }
     /// <summary>
     /// A 0 is not serialized, so an absent field and an explicit 0 read back identically.
     /// </summary>
     private int _enhanceTimes = default(int);
     [global::System.ComponentModel.DefaultValue(default(int))]
     [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"enhanceTimes", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public int enhanceTimes
     {
         get { return _enhanceTimes; }
         set { _enhanceTimes = value; }
     }
     /// <summary>
     /// Readonly, with entries added during deserialization; reading into a reused instance appends
     /// rather than replaces.
     /// </summary>
     private readonly global::System.Collections.Generic.List<core.EnhanceEquipInfo.data> _infos = new global::System.Collections.Generic.List<core.EnhanceEquipInfo.data>();
     [ProtoBuf.ProtoMember(4, Name=@"infos", DataFormat = ProtoBuf.DataFormat.Default)]
     public global::System.Collections.Generic.List<core.EnhanceEquipInfo.data> infos
     {
         get { return _infos; }
     }
  private ProtoBuf.IExtension extensionObject;
     ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
    
}
