/*
 * A protobuf-net message with three optional integer fields, tags 1 to 3, that callers fill and
 * the serializer reads and writes; fields with tags it does not declare are kept in the extension
 * object so they survive a round trip.
 */
namespace core.GuildBuildingInfo
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
  public class data : global::ProtoBuf.IExtensible
  {
    private int _buildingType;
    private int _buildingLevel;
    private int _donate;
    /// <summary>
    /// Optional with a default of 0, so protobuf-net skips the field when it is 0, and a message
    /// without tag 1 leaves the property at 0; buildingLevel and donate behave the same under tags
    /// 2 and 3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="buildingType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buildingType
    {
      get { return _buildingType; }
      set { _buildingType = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="buildingLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buildingLevel
    {
      get { return _buildingLevel; }
      set { _buildingLevel = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="donate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int donate
    {
      get { return _donate; }
      set { _donate = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
