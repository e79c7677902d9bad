/*
 * Protobuf-net message with four optional scalars and one repeated int list: trialTypeId at 1,
 * success at 2, challengeCount at 3, prizeStatusList at 4 and totalScore at 5. Scalars that equal
 * their defaults are skipped on write and come back as those defaults on read. The list keeps
 * element order and is appended to on deserialize.
 */
namespace c2g.S_RefreshTrialChallengeCount
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Zero is not written; a reader therefore sees 0 both for an explicit 0 and for a missing
    /// field.
    /// </summary>
    private int _trialTypeId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"trialTypeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int trialTypeId
    {
      get { return _trialTypeId; }
      set { _trialTypeId = value; }
    }
    /// <summary>
    /// False is omitted on write, and a missing field leaves this at false.
    /// </summary>
    private bool _success = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool success
    {
      get { return _success; }
      set { _success = value; }
    }
    /// <summary>
    /// Varint encoded; a negative count would take ten bytes, and 0 is omitted.
    /// </summary>
    private int _challengeCount = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"challengeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int challengeCount
    {
      get { return _challengeCount; }
      set { _challengeCount = value; }
    }
    /// <summary>
    /// Not packed, so each int is written as its own tag-4 key and value; for example [1, 0, 2]
    /// gives three records. Elements that are 0 are still written, because default skipping applies
    /// only to the scalar fields.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _prizeStatusList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(4, Name=@"prizeStatusList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> prizeStatusList
    {
      get { return _prizeStatusList; }
    }
    /// <summary>
    /// Like the other ints, a total of 0 is not written and reads back as 0.
    /// </summary>
    private int _totalScore = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"totalScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totalScore
    {
      get { return _totalScore; }
      set { _totalScore = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Protobuf-net keeps fields with unknown tags here, so a message from a newer schema keeps
    /// them when it is written again.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
