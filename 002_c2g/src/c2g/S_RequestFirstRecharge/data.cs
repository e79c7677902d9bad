/*
 * Protobuf-net message pairing an optional int firstRecharge at tag 1 with a repeated
 * core.UniformItem.data list, reward, at tag 2.
 */
namespace c2g.S_RequestFirstRecharge
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Stored as an int, not a bool; 0 is the default, so it is omitted on write and restored on
    /// read.
    /// </summary>
    private int _firstRecharge = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"firstRecharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int firstRecharge
    {
      get { return _firstRecharge; }
      set { _firstRecharge = value; }
    }
    /// <summary>
    /// The list has no setter, so callers add rewards in place; each element is its own tag-2
    /// record, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.UniformItem.data> _reward = new global::System.Collections.Generic.List<core.UniformItem.data>();
    [global::ProtoBuf.ProtoMember(2, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.UniformItem.data> reward
    {
      get { return _reward; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
