/*
 * Describes a login prize set as a protobuf-net message: a title, an id and three repeated int
 * fields, canPickUp, pickedUp and prizeList. The three lists are read and written separately. The
 * class keeps no rule linking them, such as removing an entry from canPickUp when it is added to
 * pickedUp.
 */
namespace core.LoginPrizeInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// The empty string is the default and is omitted on write.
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
    /// Each int goes out as its own tagged varint under field 2. Deserialization appends into this
    /// existing list, so reading the same bytes twice into one instance duplicates every entry.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _canPickUp = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"canPickUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> canPickUp
    {
      get { return _canPickUp; }
    }
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private readonly global::System.Collections.Generic.List<int> _pickedUp = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(4, Name=@"pickedUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> pickedUp
    {
      get { return _pickedUp; }
    }
    private readonly global::System.Collections.Generic.List<int> _prizeList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(5, Name=@"prizeList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> prizeList
    {
      get { return _prizeList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
