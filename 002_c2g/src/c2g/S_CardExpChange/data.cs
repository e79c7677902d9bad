/*
 * Protobuf-net message carrying two optional integers, sId and exp, as varint fields 1 and 2, with
 * unknown fields kept for re-serialization.
 */
namespace c2g.S_CardExpChange
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _sId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sId
    {
      get { return _sId; }
      set { _sId = value; }
    }
    /// <summary>
    /// A value of 0 is never put on the wire, so an exp of 0 and a missing exp arrive alike; a
    /// negative value costs ten bytes.
    /// </summary>
    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
