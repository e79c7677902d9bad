/*
 * Carries two optional ints, groupNo (field 1) and newStatus (field 2), in a protobuf-net message
 * with no required fields, so an instance with both at 0 and no extension data writes no bytes.
 */
namespace c2g.S_JinBiaoSaiNotifyGroupStatus
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _groupNo = default(int);
    /// <summary>
    /// Omitted when 0; a reader treats a missing field 1 as groupNo 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"groupNo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int groupNo
    {
      get { return _groupNo; }
      set { _groupNo = value; }
    }
    private int _newStatus = default(int);
    /// <summary>
    /// Same rule as groupNo: 0 is not written, and any negative value would take ten bytes as a
    /// TwosComplement varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"newStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int newStatus
    {
      get { return _newStatus; }
      set { _newStatus = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
