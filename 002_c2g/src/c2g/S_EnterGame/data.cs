/*
 * Protobuf-net contract with a required core.ProtoEnum.LoginResult and two optional ints, fields 2
 * and 3. All of them are two's-complement varints, and the ints are dropped from the output when
 * they equal 0.
 */
namespace c2g.S_EnterGame{
 // protobuf
 
 [ProtoBuf.ProtoContract(Name = @"data")]
 [global::System.Serializable]
 public class data : ProtoBuf.IExtensible
 {
  
     /// <summary>
     /// Required and always written, even at the enum's zero value.
     /// </summary>
     private core.ProtoEnum.LoginResult _result = default(core.ProtoEnum.LoginResult);
     [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public core.ProtoEnum.LoginResult result
     {
         get { return _result; }
         set { _result = value; }
     }
     /// <summary>
     /// A 0 matches the declared default and is not written.
     /// </summary>
     private int _enterLevel = default(int);
     [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"enterLevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     [global::System.ComponentModel.DefaultValue(default(int))]
     public int enterLevel
     {
         get { return _enterLevel; }
         set { _enterLevel = value; }
     }
     /// <summary>
     /// Same rule as field 2. A value of 4 is written as tag byte 0x18 followed by 0x04.
     /// </summary>
     private int _enterBossLevel = default(int);
     [global::System.ComponentModel.DefaultValue(default(int))]
     [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"enterBossLevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public int enterBossLevel
     {
         get { return _enterBossLevel; }
         set { _enterBossLevel = value; }
     }
  /// <summary>
  /// Unrecognised fields land here and are written back out; it is allocated only when requested
  /// with createIfMissing true.
  /// </summary>
  private ProtoBuf.IExtension extensionObject;
     ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
    
}
