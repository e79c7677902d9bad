/*
 * Protobuf-net message holding one optional nested SignPrizeInfo record and an optional integer
 * fetchStatus.
 */
namespace c2g.S_SignPrizePannel
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Starts null with DefaultValue(null), so a null awards is left out of the output and a
    /// message without field 1 decodes to null; readers must check for null before use.
    /// </summary>
    private core.SignPrizeInfo.data _awards = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.SignPrizeInfo.data awards
    {
      get { return _awards; }
      set { _awards = value; }
    }
    private int _fetchStatus = default(int);
    /// <summary>
    /// Varint-encoded; zero is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fetchStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fetchStatus
    {
      get { return _fetchStatus; }
      set { _fetchStatus = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
