/*
 * Defines a protobuf-net message contract named data with an optional bool success on tag 1 and an
 * optional int receiveActivity on tag 2. Each is omitted at its default of false or 0 and reads
 * back as that default when absent.
 */
namespace c2g.S_ReceiveAllFriendGift
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public partial class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private bool _success;
    private int _receiveActivity;
    [global::System.ComponentModel.DefaultValueAttribute(false)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool success
    {
      get { return _success; }
      set { _success = value; }
    }
    /// <summary>
    /// With TwosComplement, a receiveActivity of 20 encodes as key 0x10 then 0x14, two bytes in
    /// all.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"receiveActivity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int receiveActivity
    {
      get { return _receiveActivity; }
      set { _receiveActivity = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
