/*
 * Defines a protobuf-net message whose only field is a repeated field 1 of core.GuildLogInfo.data
 * entries named logs.
 */
namespace c2g.S_GuildWar_Logs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Never null: the list exists from construction, and decoding adds each received entry to it
    /// in the order it is read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.GuildLogInfo.data> _logs = new global::System.Collections.Generic.List<core.GuildLogInfo.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"logs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.GuildLogInfo.data> logs
    {
      get { return _logs; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
