/*
 * Carries one mail as a protobuf-net message with fourteen optional or repeated fields: ids, type
 * and title strings, a list of text arguments, body text, two item lists, a sender name, a prize
 * id and several time values. Strings default to the empty string and numbers default to zero. Any
 * field still at its default is left off the wire. The repeated fields are getter-only lists that
 * are filled in place on read.
 */
namespace core.MailInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// sId is a 64-bit long while mailId is a 32-bit int. They are separate fields 1 and 2, and
    /// nothing here derives one from the other.
    /// </summary>
    private long _sId = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sId
    {
      get { return _sId; }
      set { _sId = value; }
    }
    private int _mailId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mailId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mailId
    {
      get { return _mailId; }
      set { _mailId = value; }
    }
    private string _mailType = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mailType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mailType
    {
      get { return _mailType; }
      set { _mailType = value; }
    }
    private string _title = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    /// <summary>
    /// A repeated string field. Each entry is written as its own length-delimited value in list
    /// order, so the order of args is preserved through a round trip.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _args = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(5, Name=@"args", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> args
    {
      get { return _args; }
    }
    private string _messageContent = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"messageContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string messageContent
    {
      get { return _messageContent; }
      set { _messageContent = value; }
    }
    /// <summary>
    /// itemCountList and itemIdList are independent repeated fields. Pairing them by index, so that
    /// itemCountList[0] gives the count for itemIdList[0], works only if both lists are filled to
    /// the same length in the same order, because nothing here checks it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _itemCountList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(7, Name=@"itemCountList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> itemCountList
    {
      get { return _itemCountList; }
    }
    private readonly global::System.Collections.Generic.List<int> _itemIdList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(8, Name=@"itemIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> itemIdList
    {
      get { return _itemIdList; }
    }
    private string _senderName = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"senderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string senderName
    {
      get { return _senderName; }
      set { _senderName = value; }
    }
    private int _prizeId = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"prizeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int prizeId
    {
      get { return _prizeId; }
      set { _prizeId = value; }
    }
    /// <summary>
    /// pickUpTime and sendTime are longs, but pickUpTimeLimit and readRemainTime are ints.
    /// Assigning from a long to one of these int fields needs an explicit cast, which drops the
    /// high 32 bits.
    /// </summary>
    private long _pickUpTime = default(long);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"pickUpTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long pickUpTime
    {
      get { return _pickUpTime; }
      set { _pickUpTime = value; }
    }
    private int _pickUpTimeLimit = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"pickUpTimeLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pickUpTimeLimit
    {
      get { return _pickUpTimeLimit; }
      set { _pickUpTimeLimit = value; }
    }
    /// <summary>
    /// Zero is both the default and the omitted value, so a reader cannot tell a remaining time of
    /// zero from one that was never sent.
    /// </summary>
    private int _readRemainTime = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"readRemainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int readRemainTime
    {
      get { return _readRemainTime; }
      set { _readRemainTime = value; }
    }
    private long _sendTime = default(long);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"sendTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sendTime
    {
      get { return _sendTime; }
      set { _sendTime = value; }
    }
    /// <summary>
    /// Unknown fields read from the input are kept in this object and written back out. A message
    /// from a newer schema therefore passes through with those fields intact.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
