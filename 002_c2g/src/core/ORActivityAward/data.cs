/*
 * Defines a message of four optional integers, tags 1 to 4, and a repeated list of
 * core.UniformItem.data at tag 5. Its layout resembles NS7ActivityAward, but its tags differ: the
 * list sits at 5 rather than 7, and tags 3 and 4 carry recharge and selectItem. Field numbers from
 * one award message therefore do not carry over to the other.
 */
namespace core.ORActivityAward
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _awardID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"awardID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int awardID
    {
      get { return _awardID; }
      set { _awardID = value; }
    }
    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Written as a plain varint, so any negative amount costs ten bytes; zero is omitted.
    /// </summary>
    private int _recharge = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"recharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int recharge
    {
      get { return _recharge; }
      set { _recharge = value; }
    }
    private int _selectItem = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"selectItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int selectItem
    {
      get { return _selectItem; }
      set { _selectItem = value; }
    }
    /// <summary>
    /// The list is created with the object and never replaced; decoding appends each tag-5 entry to
    /// it. Decoding into an already filled instance therefore adds to, not replaces, the existing
    /// items.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.UniformItem.data> _itemList = new global::System.Collections.Generic.List<core.UniformItem.data>();
    [global::ProtoBuf.ProtoMember(5, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.UniformItem.data> itemList
    {
      get { return _itemList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
