/*
 * Protobuf-net contract with a required GeneralErrorResult and three optional ints, fields 2 to 4.
 * All of them are two's-complement varints. Any optional field equal to 0 is skipped on write, so
 * the smallest encoding is just the required field.
 */
namespace c2g.S_EnterBossLevel{
 // protobuf
 
 [ProtoBuf.ProtoContract(Name = @"data")]
 [global::System.Serializable]
 public class data : ProtoBuf.IExtensible
 {
  
     /// <summary>
     /// Required and always written, even at the enum's zero value.
     /// </summary>
     private core.ProtoEnum.GeneralErrorResult _res = default(core.ProtoEnum.GeneralErrorResult);
     [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"res", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public core.ProtoEnum.GeneralErrorResult res
     {
         get { return _res; }
         set { _res = value; }
     }
     /// <summary>
     /// A 0 matches the declared default and is not sent.
     /// </summary>
     private int _sId = default(int);
     [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     [global::System.ComponentModel.DefaultValue(default(int))]
     public int sId
     {
         get { return _sId; }
         set { _sId = value; }
     }
     /// <summary>
     /// Plain int with a default of 0; a negative value would be sign-extended to ten bytes, and a
     /// 0 is omitted.
     /// </summary>
     private int _bossHp = default(int);
     [global::System.ComponentModel.DefaultValue(default(int))]
     [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bossHp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public int bossHp
     {
         get { return _bossHp; }
         set { _bossHp = value; }
     }
     /// <summary>
     /// Same encoding as field 3: 0 is left off, and 12 goes out as 0x20 0x0C.
     /// </summary>
     private int _bossGrade = default(int);
     [global::System.ComponentModel.DefaultValue(default(int))]
     [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bossGrade", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public int bossGrade
     {
         get { return _bossGrade; }
         set { _bossGrade = value; }
     }
  private ProtoBuf.IExtension extensionObject;
     ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
    
}
