/*
 * Protobuf message with an int refId, an int currentHp and a bool isBossDead, all optional. Each
 * is left off the wire at its default, 0 or false, so a reader gets those values for both defaults
 * and missing fields.
 */
namespace c2g.S_UpdateWorldBossStatus
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Zero is the default and not written; a refId of 0 reads back the same as a missing one.
    /// </summary>
    private int _refId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"refId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int refId
    {
      get { return _refId; }
      set { _refId = value; }
    }
    /// <summary>
    /// Encoded as a plain varint. A currentHp of 0 is skipped and read back as 0, and negatives
    /// would take ten bytes.
    /// </summary>
    private int _currentHp = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"currentHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currentHp
    {
      get { return _currentHp; }
      set { _currentHp = value; }
    }
    /// <summary>
    /// False is skipped on write, so a reader that finds no tag 3 keeps false. The flag is carried
    /// separately from currentHp and is not derived from it here.
    /// </summary>
    private bool _isBossDead = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isBossDead", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isBossDead
    {
      get { return _isBossDead; }
      set { _isBossDead = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
