/*
 * Carries an integer result under tag 1 and a product code string under tag 2, both optional.
 */
namespace c2g.S_NaverNotifyBuyCrystal
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    /// <summary>
    /// A result of 0 equals the default and is not sent, so a receiver cannot tell 0 from an absent
    /// tag.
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
    /// An empty product code is likewise omitted. Non-empty values are written as length-prefixed
    /// UTF-8.
    /// </summary>
    private string _productCode = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"productCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string productCode
    {
      get { return _productCode; }
      set { _productCode = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
