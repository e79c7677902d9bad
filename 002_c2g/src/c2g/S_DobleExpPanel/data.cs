/*
 * Protobuf-net contract pairing a required GeneralErrorResult with two optional int counters,
 * fields 2 and 3. All three are encoded as two's-complement varints, and unknown fields are kept
 * in a lazily created extension object.
 */
namespace c2g.S_DobleExpPanel{
 // protobuf
 
 [ProtoBuf.ProtoContract(Name = @"data")]
 [global::System.Serializable]
 public class data : ProtoBuf.IExtensible
 {
  
     /// <summary>
     /// Required, so it is always written; a new instance starts at the enum's zero value.
     /// </summary>
     private core.ProtoEnum.GeneralErrorResult _result = default(core.ProtoEnum.GeneralErrorResult);
     [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public core.ProtoEnum.GeneralErrorResult result
     {
         get { return _result; }
         set { _result = value; }
     }
     /// <summary>
     /// A 0 matches the declared default and is skipped on write. A value of 5 goes out as tag byte
     /// 0x10 followed by 0x05.
     /// </summary>
     private int _dobleNormalExp = default(int);
     [global::System.ComponentModel.DefaultValue(default(int))]
     [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dobleNormalExp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public int dobleNormalExp
     {
         get { return _dobleNormalExp; }
         set { _dobleNormalExp = value; }
     }
     /// <summary>
     /// TwosComplement does not zigzag-encode, so a negative value such as -1 takes ten bytes on
     /// the wire.
     /// </summary>
     private int _dobleDifficultExp = default(int);
     [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dobleDifficultExp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     [global::System.ComponentModel.DefaultValue(default(int))]
     public int dobleDifficultExp
     {
         get { return _dobleDifficultExp; }
         set { _dobleDifficultExp = value; }
     }
  /// <summary>
  /// Holds fields with numbers this class does not declare; protobuf-net creates it only when asked
  /// with createIfMissing true.
  /// </summary>
  private ProtoBuf.IExtension extensionObject;
     ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
    
}
