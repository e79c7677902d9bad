/*
 * Protobuf-net message carrying a list of core.FightPrize.data records at tag 1 and a bool success
 * at tag 2. It only stores values and has no logic of its own. Tags read from the wire that match
 * no member are kept in extensionObject, so reserializing the same instance writes them back.
 */
namespace c2g.S_CommitEndlessFight
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// The field is read-only behind a get-only property, so protobuf-net fills this existing list
    /// on deserialize; callers add to it rather than replace it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.FightPrize.data> _prizeList = new global::System.Collections.Generic.List<core.FightPrize.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"prizeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.FightPrize.data> prizeList
    {
      get { return _prizeList; }
    }
    private bool _success = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool success
    {
      get { return _success; }
      set { _success = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
