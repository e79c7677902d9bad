/*
 * A protobuf-net contract carrying one nested core.GuildLogInfo.data message, named log, as field
 * 1.
 */
namespace c2g.S_AddGuildLog
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Protobuf-net writes the log only when it is not null. A reader that finds no field 1 leaves
    /// log as null.
    /// </summary>
    private core.GuildLogInfo.data _log = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"log", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.GuildLogInfo.data log
    {
      get { return _log; }
      set { _log = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
