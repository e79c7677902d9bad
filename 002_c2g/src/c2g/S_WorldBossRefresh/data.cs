/*
 * Carries an optional nested world boss info message as field 1.
 */
namespace c2g.S_WorldBossRefresh
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private core.WorldBossInfo.data _bossInfo = null;
    /// <summary>
    /// Defaults to null, so a null value writes nothing and a message without field 1 leaves this
    /// null. Callers must check for null before use.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bossInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.WorldBossInfo.data bossInfo
    {
      get { return _bossInfo; }
      set { _bossInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
