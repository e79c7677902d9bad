/*
 * Carries one required activity-info message under tag 1 and a repeated award list under tag 2,
 * both serialized by protobuf-net.
 */
namespace c2g.S_NewServer7DayPanel
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    /// <summary>
    /// IsRequired tells protobuf-net to treat tag 1 as required. The awards list below is
    /// different: it is written only when it has entries and otherwise reads back as an empty list,
    /// never null.
    /// </summary>
    private core.NS7ActivityInfo.data _info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public core.NS7ActivityInfo.data info
    {
      get { return _info; }
      set { _info = value; }
    }
    private readonly global::System.Collections.Generic.List<core.NS7ActivityAward.data> _awards = new global::System.Collections.Generic.List<core.NS7ActivityAward.data>();
    [global::ProtoBuf.ProtoMember(2, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.NS7ActivityAward.data> awards
    {
      get { return _awards; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
