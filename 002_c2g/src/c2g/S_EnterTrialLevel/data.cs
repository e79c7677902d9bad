/*
 * Protobuf-net contract with a required GeneralErrorResult and two optional ints, fields 2 and 3.
 * All of them are varints, and an int equal to 0 is left off, so a receiver sees 0 whether or not
 * it was sent.
 */
namespace c2g.S_EnterTrialLevel{
 // protobuf
 
 [ProtoBuf.ProtoContract(Name = @"data")]
 [global::System.Serializable]
 public class data : ProtoBuf.IExtensible
 {
  
     /// <summary>
     /// Required and always written, even at the zero value.
     /// </summary>
     private core.ProtoEnum.GeneralErrorResult _res = default(core.ProtoEnum.GeneralErrorResult);
     [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"res", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public core.ProtoEnum.GeneralErrorResult res
     {
         get { return _res; }
         set { _res = value; }
     }
     /// <summary>
     /// Defaults to 0, which is not serialized.
     /// </summary>
     private int _trialTypeId = default(int);
     [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"trialTypeId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     [global::System.ComponentModel.DefaultValue(default(int))]
     public int trialTypeId
     {
         get { return _trialTypeId; }
         set { _trialTypeId = value; }
     }
     /// <summary>
     /// Same default rule as field 2. A negative value would cost ten bytes because it is
     /// sign-extended rather than zigzag-encoded.
     /// </summary>
     private int _difficulty = default(int);
     [global::System.ComponentModel.DefaultValue(default(int))]
     [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"difficulty", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public int difficulty
     {
         get { return _difficulty; }
         set { _difficulty = value; }
     }
  private ProtoBuf.IExtension extensionObject;
     ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
    
}
