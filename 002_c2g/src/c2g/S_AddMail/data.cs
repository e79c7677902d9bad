/*
 * A protobuf-net contract for one mail record: an integer mailID, three 64-bit values sId,
 * pickUpTime and sendTime, and a repeated list of string args, tagged 1 to 5. Scalars equal to 0
 * and an empty args list are left off the wire.
 */
namespace c2g.S_AddMail
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// The 32-bit mailID is omitted at 0. Other values are written as varints, and negative ones
    /// take ten bytes.
    /// </summary>
    private int _mailID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mailID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mailID
    {
      get { return _mailID; }
      set { _mailID = value; }
    }
    /// <summary>
    /// A long keeps the full 64-bit range. Unlike mailID, this field is declared with
    /// DefaultValue(default(long)), so a 0L is skipped on write.
    /// </summary>
    private long _sId = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sId
    {
      get { return _sId; }
      set { _sId = value; }
    }
    /// <summary>
    /// Zero is omitted, so a reader sees 0 both when the value was 0 and when it was never sent.
    /// </summary>
    private long _pickUpTime = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pickUpTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long pickUpTime
    {
      get { return _pickUpTime; }
      set { _pickUpTime = value; }
    }
    /// <summary>
    /// Like pickUpTime, this is a 64-bit varint under tag 4, written only when it is nonzero.
    /// </summary>
    private long _sendTime = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sendTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sendTime
    {
      get { return _sendTime; }
      set { _sendTime = value; }
    }
    /// <summary>
    /// Readonly and exposed only through a getter, so callers add to the existing list.
    /// Protobuf-net writes each string as its own tag-5 entry, and a reader appends the entries in
    /// order, so args ["a","b"] arrives as ["a","b"].
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _args = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(5, Name=@"args", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> args
    {
      get { return _args; }
    }
    /// <summary>
    /// Keeps undeclared tags so that a decoded and re-encoded mail still carries them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
