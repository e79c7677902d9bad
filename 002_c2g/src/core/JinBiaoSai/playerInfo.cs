/*
 * Holds one player's state as a protobuf-net message: a 64-bit cid, application and reward status
 * integers, and a room and a group number. roomNo is a long, like roomInfo.roomNo, and groupNo is
 * an int, like groupInfo.groupNo, so values copy between them without casts.
 */
namespace core.JinBiaoSai
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"playerInfo")]
  public class playerInfo : global::ProtoBuf.IExtensible
  {
    public playerInfo() {}

    private long _cid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long cid
    {
      get { return _cid; }
      set { _cid = value; }
    }
    /// <summary>
    /// applyStatus and rewardStatus are raw integers with zero as the default. A zero status is
    /// left off the wire and reads back as zero.
    /// </summary>
    private int _applyStatus = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"applyStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int applyStatus
    {
      get { return _applyStatus; }
      set { _applyStatus = value; }
    }
    private int _rewardStatus = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rewardStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rewardStatus
    {
      get { return _rewardStatus; }
      set { _rewardStatus = value; }
    }
    /// <summary>
    /// A zero roomNo is both the default and the unset value, so after a round trip it cannot be
    /// told apart from room zero.
    /// </summary>
    private long _roomNo = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"roomNo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long roomNo
    {
      get { return _roomNo; }
      set { _roomNo = value; }
    }
    private int _groupNo = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"groupNo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int groupNo
    {
      get { return _groupNo; }
      set { _groupNo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
