/*
 * Protobuf-net contract with an optional int and an optional bool and no required field, so an
 * instance holding 0 and false serializes to zero bytes.
 */
namespace c2g.S_EnterElemLevel{
 // protobuf
 
 [ProtoBuf.ProtoContract(Name = @"data")]
 [global::System.Serializable]
 public class data : ProtoBuf.IExtensible
 {
  
     /// <summary>
     /// A 0 equals the declared default and is skipped; 3 would be written as 0x08 0x03.
     /// </summary>
     private int _id = default(int);
     [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     [global::System.ComponentModel.DefaultValue(default(int))]
     public int id
     {
         get { return _id; }
         set { _id = value; }
     }
     /// <summary>
     /// Only true is written; a missing field reads back as false.
     /// </summary>
     private bool _success = default(bool);
     [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"success", DataFormat = ProtoBuf.DataFormat.Default)]
     [global::System.ComponentModel.DefaultValue(default(bool))]
     public bool success
     {
         get { return _success; }
         set { _success = value; }
     }
  private ProtoBuf.IExtension extensionObject;
     ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
    
}
