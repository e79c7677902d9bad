/*
 * A protobuf-net message of a string title and three integer fields, tags 1 to 4. Each field is
 * optional and reads back as its default when absent.
 */
namespace core.VipActivityInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Starts as an empty string rather than null. An empty title equals the DefaultValue, so it is
    /// left off the wire and read back as "".
    /// </summary>
    private string _title = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    /// <summary>
    /// welStatus and honorStatus are plain integers with no range check here. Any meaning of their
    /// values lies with the code that sets and reads them.
    /// </summary>
    private int _welStatus = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"welStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int welStatus
    {
      get { return _welStatus; }
      set { _welStatus = value; }
    }
    private int _honorStatus = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"honorStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int honorStatus
    {
      get { return _honorStatus; }
      set { _honorStatus = value; }
    }
    /// <summary>
    /// beginTime is a 32-bit int, unlike the long time fields of core.WorldBossInfo.data, so it
    /// cannot hold values beyond int.MaxValue.
    /// </summary>
    private int _beginTime = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"beginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int beginTime
    {
      get { return _beginTime; }
      set { _beginTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
