/*
 * Defines a protobuf-net message contract named data with two optional int members, storeType on
 * tag 1 and currentRefreshTimes on tag 2. Each is encoded as a plain varint and omitted when 0.
 */
namespace c2g.S_QueryStoreRefreshInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public partial class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private int _storeType;
    private int _currentRefreshTimes;
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"storeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int storeType
    {
      get { return _storeType; }
      set { _storeType = value; }
    }
    /// <summary>
    /// Because 0 is the DefaultValue, a stream carrying only tag 1 leaves currentRefreshTimes at 0,
    /// indistinguishable from an explicit 0.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"currentRefreshTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int currentRefreshTimes
    {
      get { return _currentRefreshTimes; }
      set { _currentRefreshTimes = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
