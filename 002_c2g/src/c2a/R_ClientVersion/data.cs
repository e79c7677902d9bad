/*
 * Holds five optional text fields as a protobuf-net message contract named "data". Each field
 * starts as an empty string. protobuf-net matches fields by their numbers one to five, not by
 * property name or order. Fields whose numbers this class does not declare are kept in an
 * extension store, so they survive a read followed by a write.
 */
namespace c2a.R_ClientVersion
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private string _announcement = "";
    /// <summary>
    /// The field number is the wire identity: giving a property a new number means bytes written
    /// under the old one no longer land in it. DefaultValue "" lets protobuf-net leave an empty
    /// string off the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"announcement", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string announcement
    {
      get { return _announcement; }
      set { _announcement = value; }
    }
    private string _versionconstant = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"versionconstant", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string versionconstant
    {
      get { return _versionconstant; }
      set { _versionconstant = value; }
    }
    private string _clientVer = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"clientVer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string clientVer
    {
      get { return _clientVer; }
      set { _clientVer = value; }
    }
    private string _assetPath = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"assetPath", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string assetPath
    {
      get { return _assetPath; }
      set { _assetPath = value; }
    }
    private string _assetversion = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"assetversion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string assetversion
    {
      get { return _assetversion; }
      set { _assetversion = value; }
    }
    /// <summary>
    /// Starts null. GetExtensionObject creates it only when called with createIfMissing true, so a
    /// message with no unknown fields allocates nothing extra.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
