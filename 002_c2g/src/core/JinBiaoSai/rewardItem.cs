/*
 * Pairs a grade with a rewardID as a two-field protobuf-net message. It is the element type of the
 * rewardList fields in activityInfo and roomInfo.
 */
namespace core.JinBiaoSai
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rewardItem")]
  public class rewardItem : global::ProtoBuf.IExtensible
  {
    public rewardItem() {}

    private int _grade = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int grade
    {
      get { return _grade; }
      set { _grade = value; }
    }
    /// <summary>
    /// Both fields default to zero and are skipped on write when zero. An entry with grade 0 and
    /// rewardID 0 therefore has an empty body, yet it is still written as one list element and
    /// counts as one.
    /// </summary>
    private int _rewardID = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rewardID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rewardID
    {
      get { return _rewardID; }
      set { _rewardID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
