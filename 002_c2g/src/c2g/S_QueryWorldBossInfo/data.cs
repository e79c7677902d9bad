/*
 * Defines a protobuf-net message contract named data with one required member, bossInfo, a
 * core.WorldBossInfo.data nested message on tag 1 written length-delimited. The field starts null,
 * and the constructor here does not set it.
 */
namespace c2g.S_QueryWorldBossInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public partial class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private core.WorldBossInfo.data _bossInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bossInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
