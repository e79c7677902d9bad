/*
 * Carries an integer result and two strings, signed data and a signature, under tags 1 to 3, all
 * optional.
 */
namespace c2g.S_NotifyBuyCrystal
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    /// <summary>
    /// A result of 0 is the default and is omitted on write, so an absent tag and a 0 read back the
    /// same.
    /// </summary>
    private int _res;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int res
    {
      get { return _res; }
      set { _res = value; }
    }
    /// <summary>
    /// The two strings travel as separate length-prefixed UTF-8 fields, and this class does not
    /// check one against the other. An empty value is not sent.
    /// </summary>
    private string _signedData = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"signedData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string signedData
    {
      get { return _signedData; }
      set { _signedData = value; }
    }
    private string _signature = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string signature
    {
      get { return _signature; }
      set { _signature = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
