/*
 * Protobuf message wrapping one optional achievement entry as a nested message under tag 1.
 */
namespace c2g.S_UpdateAchieve
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Null is the default and is not written, so a reader that sees no tag 1 leaves this null;
    /// check it before reading the entry.
    /// </summary>
    private core.AchieveInfo.data _achieveInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"achieveInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.AchieveInfo.data achieveInfo
    {
      get { return _achieveInfo; }
      set { _achieveInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
