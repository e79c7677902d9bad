/*
 * Defines a protobuf-net message contract named data holding one optional int, times, on tag 1,
 * encoded as a plain varint. 0 matches the DefaultValue and is omitted, so a value of 5 costs two
 * bytes and 0 costs none.
 */
namespace c2g.S_QueryRemainWorldChatFreeTimes
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public partial class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private int _times;
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
