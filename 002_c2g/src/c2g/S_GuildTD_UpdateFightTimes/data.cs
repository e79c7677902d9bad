/*
 * Defines a protobuf-net message carrying two optional integers, usedTimes in field 1 and times in
 * field 2, with no result code.
 */
namespace c2g.S_GuildTD_UpdateFightTimes
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Both integers default to 0 and are skipped on the wire when 0; for example usedTimes 0 with
    /// times 3 encodes only field 2, and decoding yields 0 and 3.
    /// </summary>
    private int _usedTimes = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"usedTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int usedTimes
    {
      get { return _usedTimes; }
      set { _usedTimes = value; }
    }
    private int _times = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
