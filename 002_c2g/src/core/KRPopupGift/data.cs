/*
 * Describes a gift offer as a protobuf-net message: a list of gift ids, a begin and an end time, a
 * list of buy counts, an image address string and a buy limit. giftID and buyTimes are two
 * separate repeated int fields. Nothing in the class ties their lengths or positions together.
 */
namespace core.KRPopupGift
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// A repeated int without IsPacked, so each id is written as its own tagged varint. When the
    /// list is empty the field is absent, and the list stays empty but non-null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _giftID = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"giftID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> giftID
    {
      get { return _giftID; }
    }
    private int _beginTime = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"beginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int beginTime
    {
      get { return _beginTime; }
      set { _beginTime = value; }
    }
    private int _endTime = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    /// <summary>
    /// Read and written independently of giftID. Any pairing by index, such as buyTimes[i] for
    /// giftID[i], holds only if the sender keeps both lists the same length and in the same order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _buyTimes = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(4, Name=@"buyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> buyTimes
    {
      get { return _buyTimes; }
    }
    private string _imageURL = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"imageURL", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string imageURL
    {
      get { return _imageURL; }
      set { _imageURL = value; }
    }
    /// <summary>
    /// Zero is the default and is not written.
    /// </summary>
    private int _buyLimit = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"buyLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buyLimit
    {
      get { return _buyLimit; }
      set { _buyLimit = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
