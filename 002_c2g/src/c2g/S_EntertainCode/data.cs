/*
 * Protobuf-net contract combining an optional bool, an optional string, two optional ints and a
 * repeated list of core.EntertainInfo.data. There is no required field, so scalars at their
 * defaults produce no bytes. An instance with an empty list and all defaults serializes to
 * nothing.
 */
namespace c2g.S_EntertainCode{
 // protobuf
 
 [ProtoBuf.ProtoContract(Name = @"data")]
 [global::System.Serializable]
 public class data : ProtoBuf.IExtensible
 {
  
     /// <summary>
     /// Only true is written; a missing field reads back as false.
     /// </summary>
     private bool _success = default(bool);
     [global::System.ComponentModel.DefaultValue(default(bool))]
     [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"success", DataFormat = ProtoBuf.DataFormat.Default)]
     public bool success
     {
         get { return _success; }
         set { _success = value; }
     }
     /// <summary>
     /// Starts as an empty string rather than null, and an empty value counts as the default and is
     /// not written. A non-empty value goes out under tag byte 0x12 with a length prefix in UTF-8.
     /// </summary>
     private string _code = "";
     [global::System.ComponentModel.DefaultValue("")]
     [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"code", DataFormat = ProtoBuf.DataFormat.Default)]
     public string code
     {
         get { return _code; }
         set { _code = value; }
     }
     /// <summary>
     /// A 0 is the declared default and is skipped.
     /// </summary>
     private int _useTimes = default(int);
     [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"useTimes", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     [global::System.ComponentModel.DefaultValue(default(int))]
     public int useTimes
     {
         get { return _useTimes; }
         set { _useTimes = value; }
     }
     /// <summary>
     /// Same encoding as field 3: 0 is omitted, and 10 would be written as 0x20 0x0A.
     /// </summary>
     private int _lv10Count = default(int);
     [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lv10Count", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     [global::System.ComponentModel.DefaultValue(default(int))]
     public int lv10Count
     {
         get { return _lv10Count; }
         set { _lv10Count = value; }
     }
     /// <summary>
     /// Has no setter and is never null. protobuf-net appends decoded entries, so reading into a
     /// reused instance adds to the old history.
     /// </summary>
     private readonly global::System.Collections.Generic.List<core.EntertainInfo.data> _history = new global::System.Collections.Generic.List<core.EntertainInfo.data>();
     [ProtoBuf.ProtoMember(5, Name=@"history", DataFormat = ProtoBuf.DataFormat.Default)]
     public global::System.Collections.Generic.List<core.EntertainInfo.data> history
     {
         get { return _history; }
     }
  /// <summary>
  /// Holds fields this class does not declare, so a read followed by a write keeps them; it is
  /// created only on demand.
  /// </summary>
  private ProtoBuf.IExtension extensionObject;
     ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
    
}
