/*
 * Protobuf-net message of five optional numeric fields: an int rev, a long time, and three ints
 * dstOffset, timezoneRawOffset and openServer, in fields 1 to 5. Each field carries a DefaultValue
 * of zero, so a message whose fields are all zero serializes to no bytes apart from any kept
 * unknown fields.
 */
namespace c2g.S_ServerVersion
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _rev = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rev
    {
      get { return _rev; }
      set { _rev = value; }
    }
    private long _time = default(long);
    /// <summary>
    /// Held as a long, unlike the int fields around it; as a varint it takes one to ten bytes
    /// depending on magnitude, and zero is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long time
    {
      get { return _time; }
      set { _time = value; }
    }
    private int _dstOffset = default(int);
    /// <summary>
    /// The offsets are plain signed ints with no unit given in this class; a negative offset
    /// encodes in ten bytes under TwosComplement rather than the shorter zig-zag form.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dstOffset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dstOffset
    {
      get { return _dstOffset; }
      set { _dstOffset = value; }
    }
    private int _timezoneRawOffset = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"timezoneRawOffset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int timezoneRawOffset
    {
      get { return _timezoneRawOffset; }
      set { _timezoneRawOffset = value; }
    }
    private int _openServer = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"openServer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int openServer
    {
      get { return _openServer; }
      set { _openServer = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
