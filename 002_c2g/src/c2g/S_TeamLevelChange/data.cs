/*
 * Protobuf-net message of six optional integers in fields 1 to 6, forming three before-and-after
 * pairs: oldLvl and lvl, oldExp and exp, OldActivity and activity. Each pair travels as two
 * independent values; nothing in the class computes a difference or checks that the two agree. All
 * six default to zero, and zero is omitted on the wire.
 */
namespace c2g.S_TeamLevelChange
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _oldLvl = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"oldLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int oldLvl
    {
      get { return _oldLvl; }
      set { _oldLvl = value; }
    }
    private int _lvl = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lvl
    {
      get { return _lvl; }
      set { _lvl = value; }
    }
    private int _oldExp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"oldExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int oldExp
    {
      get { return _oldExp; }
      set { _oldExp = value; }
    }
    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private int _OldActivity = default(int);
    /// <summary>
    /// The wire name OldActivity starts with a capital O, unlike the other fields, but binary
    /// encoding uses only tag 5, so renaming the property leaves the bytes unchanged while changing
    /// the tag does not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"OldActivity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int OldActivity
    {
      get { return _OldActivity; }
      set { _OldActivity = value; }
    }
    private int _activity = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"activity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int activity
    {
      get { return _activity; }
      set { _activity = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
