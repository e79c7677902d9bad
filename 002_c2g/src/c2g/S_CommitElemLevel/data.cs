/*
 * Protobuf-net message with an optional success flag, a repeated list of plain integers named
 * toSelect and an optional teamExp integer, as fields 1 to 3.
 */
namespace c2g.S_CommitElemLevel
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private bool _success = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool success
    {
      get { return _success; }
      set { _success = value; }
    }
    /// <summary>
    /// Readonly list that is never null. With no packed option set, each int is written with its
    /// own field 2 tag and varint, so three entries cost three tags; decoding appends to the list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _toSelect = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"toSelect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> toSelect
    {
      get { return _toSelect; }
    }
    /// <summary>
    /// Left out when 0, so a receiver reads a missing teamExp as 0.
    /// </summary>
    private int _teamExp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"teamExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int teamExp
    {
      get { return _teamExp; }
      set { _teamExp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
