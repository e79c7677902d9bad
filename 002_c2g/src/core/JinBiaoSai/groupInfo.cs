/*
 * Records one group as a protobuf-net message: a group number, a left and a right cid, a winner
 * cid and a status integer. The three cid fields are 64-bit longs. roomInfo.groupList carries
 * these entries in the order they were added.
 */
namespace core.JinBiaoSai
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"groupInfo")]
  public class groupInfo : global::ProtoBuf.IExtensible
  {
    public groupInfo() {}

    private int _groupNo = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"groupNo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int groupNo
    {
      get { return _groupNo; }
      set { _groupNo = value; }
    }
    /// <summary>
    /// Stored as long with TwosComplement, so the full 64-bit range round-trips. playerInfo.cid and
    /// the cid fields of roomEvent use the same type.
    /// </summary>
    private long _leftCid = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leftCid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long leftCid
    {
      get { return _leftCid; }
      set { _leftCid = value; }
    }
    private long _rightCid = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rightCid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rightCid
    {
      get { return _rightCid; }
      set { _rightCid = value; }
    }
    /// <summary>
    /// Zero is the default and is not written, so a reader cannot tell an unset winner from a
    /// winner whose cid is zero.
    /// </summary>
    private long _winCid = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"winCid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long winCid
    {
      get { return _winCid; }
      set { _winCid = value; }
    }
    /// <summary>
    /// Carried as a plain integer. The message adds no check, so any int value, negative included,
    /// round-trips unchanged.
    /// </summary>
    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
