/*
 * Protobuf-net contract with a required enum field 1, an optional int field 2, and a lazily
 * created store for unknown fields, so those fields survive a read followed by a rewrite.
 */
namespace c2g.S_DobleExpIcon{
 // protobuf
 
 [ProtoBuf.ProtoContract(Name = @"data")]
 [global::System.Serializable]
 public class data : ProtoBuf.IExtensible
 {
  
     /// <summary>
     /// Required, so protobuf-net writes it even when it holds the enum's zero value, which is also
     /// the starting value.
     /// </summary>
     private core.ProtoEnum.IconShowType _ist = default(core.ProtoEnum.IconShowType);
     [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ist", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public core.ProtoEnum.IconShowType ist
     {
         get { return _ist; }
         set { _ist = value; }
     }
     /// <summary>
     /// Optional with a declared default of 0, so a 0 is left off the wire and a reader cannot tell
     /// an explicit 0 from an absent field.
     /// </summary>
     private int _activity = default(int);
     [global::System.ComponentModel.DefaultValue(default(int))]
     [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activity", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public int activity
     {
         get { return _activity; }
         set { _activity = value; }
     }
  private ProtoBuf.IExtension extensionObject;
     ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
    
}
