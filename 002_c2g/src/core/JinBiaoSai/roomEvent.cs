/*
 * Records one event in a room as a protobuf-net message: a 64-bit eventTime, an eventType integer,
 * the left, right and winning cid, an extra long value ext1 and a group number. roomInfo.eventList
 * holds these entries, and they round-trip in the order the list holds them.
 */
namespace core.JinBiaoSai
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"roomEvent")]
  public class roomEvent : global::ProtoBuf.IExtensible
  {
    public roomEvent() {}

    /// <summary>
    /// A long, unlike the int time fields of activityInfo, so values beyond the 32-bit range fit.
    /// Copying into those int fields needs an explicit cast.
    /// </summary>
    private long _eventTime = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"eventTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long eventTime
    {
      get { return _eventTime; }
      set { _eventTime = value; }
    }
    private int _eventType = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"eventType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int eventType
    {
      get { return _eventType; }
      set { _eventType = value; }
    }
    /// <summary>
    /// leftCid, rightCid and winCid match the three cid fields of groupInfo in type and default.
    /// Zero is both the default and the value left off the wire.
    /// </summary>
    private long _leftCid = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"leftCid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long leftCid
    {
      get { return _leftCid; }
      set { _leftCid = value; }
    }
    private long _rightCid = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rightCid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rightCid
    {
      get { return _rightCid; }
      set { _rightCid = value; }
    }
    private long _winCid = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"winCid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long winCid
    {
      get { return _winCid; }
      set { _winCid = value; }
    }
    /// <summary>
    /// Carried as a raw 64-bit value. Nothing in this class links it to eventType or to any other
    /// field.
    /// </summary>
    private long _ext1 = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ext1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long ext1
    {
      get { return _ext1; }
      set { _ext1 = value; }
    }
    /// <summary>
    /// Field 7, the last one. It has the same int type as groupInfo.groupNo and playerInfo.groupNo,
    /// so the values compare directly without conversion.
    /// </summary>
    private int _groupNo = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"groupNo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
