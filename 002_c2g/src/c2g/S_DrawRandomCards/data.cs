/*
 * Protobuf-net contract carrying a required result enum, an optional int, two optional flags and a
 * repeated list of core.FightPrize.data entries. Scalar fields left at their defaults are not
 * written. The list travels as one length-prefixed sub-message per element under tag 5, byte 0x2A.
 */
namespace c2g.S_DrawRandomCards{
 // protobuf
 
 [ProtoBuf.ProtoContract(Name = @"data")]
 [global::System.Serializable]
 public class data : ProtoBuf.IExtensible
 {
  
     /// <summary>
     /// Required, so it is written even at the enum's zero value.
     /// </summary>
     private core.ProtoEnum.GeneralErrorResult _res = default(core.ProtoEnum.GeneralErrorResult);
     [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"res", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public core.ProtoEnum.GeneralErrorResult res
     {
         get { return _res; }
         set { _res = value; }
     }
     /// <summary>
     /// Optional with a default of 0, so a 0 never reaches the wire and reads back as 0.
     /// </summary>
     private int _type = default(int);
     [global::System.ComponentModel.DefaultValue(default(int))]
     [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
     public int type
     {
         get { return _type; }
         set { _type = value; }
     }
     /// <summary>
     /// The default is false, so only true is written, as the varint byte 1 after tag 0x18.
     /// </summary>
     private bool _free = default(bool);
     [global::System.ComponentModel.DefaultValue(default(bool))]
     [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"free", DataFormat = ProtoBuf.DataFormat.Default)]
     public bool free
     {
         get { return _free; }
         set { _free = value; }
     }
     /// <summary>
     /// Same rule as field 3: only true is serialized, and an absent field reads as false.
     /// </summary>
     private bool _once = default(bool);
     [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"once", DataFormat = ProtoBuf.DataFormat.Default)]
     [global::System.ComponentModel.DefaultValue(default(bool))]
     public bool once
     {
         get { return _once; }
         set { _once = value; }
     }
     /// <summary>
     /// Readonly with no setter, so protobuf-net fills it by adding to the existing list.
     /// Deserializing into an instance that already holds cards appends to them rather than
     /// replacing them. An empty list writes nothing.
     /// </summary>
     private readonly global::System.Collections.Generic.List<core.FightPrize.data> _cards = new global::System.Collections.Generic.List<core.FightPrize.data>();
     [ProtoBuf.ProtoMember(5, Name=@"cards", DataFormat = ProtoBuf.DataFormat.Default)]
     public global::System.Collections.Generic.List<core.FightPrize.data> cards
     {
         get { return _cards; }
     }
  /// <summary>
  /// Keeps unrecognised fields so that they are written back out; it is created only on demand.
  /// </summary>
  private ProtoBuf.IExtension extensionObject;
     ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
         { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 }
    
}
