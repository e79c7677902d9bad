/*
 * Defines a protobuf-net message with a required general error result in field 1, an optional
 * integer mineId in field 2 and a repeated field 3 of core.UniformItem.data entries named
 * prizeList.
 */
namespace c2g.S_GuildTD_ObtainMine
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private core.ProtoEnum.GeneralErrorResult _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// A mineId of 0 matches the declared default and is not written, so a reader cannot tell 0
    /// from an omitted field.
    /// </summary>
    private int _mineId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mineId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mineId
    {
      get { return _mineId; }
      set { _mineId = value; }
    }
    /// <summary>
    /// Setter-less list that decoding fills in place; it is empty, not null, when field 3 is
    /// absent, for example when the message carries only a result.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.UniformItem.data> _prizeList = new global::System.Collections.Generic.List<core.UniformItem.data>();
    [global::ProtoBuf.ProtoMember(3, Name=@"prizeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.UniformItem.data> prizeList
    {
      get { return _prizeList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
