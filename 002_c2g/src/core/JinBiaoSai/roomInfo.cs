/*
 * Aggregates a room as a protobuf-net message: a 64-bit roomNo, a round number, and four repeated
 * fields holding contestantInfo, groupInfo, roomEvent and rewardItem entries. Each list is created
 * with the object and exposed without a setter, so deserialization fills the existing lists.
 * Reading into an instance that already holds data appends to those lists. Element order in each
 * list matches the order read from the input.
 */
namespace core.JinBiaoSai
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"roomInfo")]
  public class roomInfo : global::ProtoBuf.IExtensible
  {
    public roomInfo() {}

    private long _roomNo = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roomNo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long roomNo
    {
      get { return _roomNo; }
      set { _roomNo = value; }
    }
    /// <summary>
    /// round defaults to zero and is not written when it is zero.
    /// </summary>
    private int _round = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int round
    {
      get { return _round; }
      set { _round = value; }
    }
    /// <summary>
    /// Each element becomes one length-delimited entry under field 3. An empty list writes nothing,
    /// and a reader then sees an empty, non-null list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.JinBiaoSai.contestantInfo> _playerList = new global::System.Collections.Generic.List<core.JinBiaoSai.contestantInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"playerList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.JinBiaoSai.contestantInfo> playerList
    {
      get { return _playerList; }
    }
    private readonly global::System.Collections.Generic.List<core.JinBiaoSai.groupInfo> _groupList = new global::System.Collections.Generic.List<core.JinBiaoSai.groupInfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"groupList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.JinBiaoSai.groupInfo> groupList
    {
      get { return _groupList; }
    }
    /// <summary>
    /// Entries keep the order in which they are added, and that is the order in which they are
    /// written and read back.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.JinBiaoSai.roomEvent> _eventList = new global::System.Collections.Generic.List<core.JinBiaoSai.roomEvent>();
    [global::ProtoBuf.ProtoMember(5, Name=@"eventList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.JinBiaoSai.roomEvent> eventList
    {
      get { return _eventList; }
    }
    private readonly global::System.Collections.Generic.List<core.JinBiaoSai.rewardItem> _rewardList = new global::System.Collections.Generic.List<core.JinBiaoSai.rewardItem>();
    [global::ProtoBuf.ProtoMember(6, Name=@"rewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.JinBiaoSai.rewardItem> rewardList
    {
      get { return _rewardList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
