/*
 * Carries one activity record as a protocol-buffer message through protobuf-net: eight optional
 * integer or string fields tagged 1 to 8 and a repeated integer list tagged 9. The serializer
 * matches data by the ProtoMember numbers, not by property names, so those numbers must stay fixed
 * for both ends to agree. Fields that arrive with tags this contract does not declare are kept in
 * the extension store, so they are not lost when the object is written back.
 */
namespace core.RSActivityInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _aid = default(int);
    /// <summary>
    /// Integers here use TwosComplement, which is a plain varint. For example, aid = 5 is written
    /// as key byte 0x08 followed by 0x05, and any negative value takes ten bytes. Zero is the
    /// declared default, so a zero aid is left out and reads back as zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"aid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int aid
    {
      get { return _aid; }
      set { _aid = value; }
    }
    private string _title = "";
    /// <summary>
    /// An empty title equals the declared default and is omitted. When the field is missing on
    /// read, the initial empty string is kept.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    private int _beginTime = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"beginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int beginTime
    {
      get { return _beginTime; }
      set { _beginTime = value; }
    }
    private int _endTime = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    private int _beginRebate = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"beginRebate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int beginRebate
    {
      get { return _beginRebate; }
      set { _beginRebate = value; }
    }
    private int _endRebate = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"endRebate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int endRebate
    {
      get { return _endRebate; }
      set { _endRebate = value; }
    }
    private int _store = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"store", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int store
    {
      get { return _store; }
      set { _store = value; }
    }
    private int _discount = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"discount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int discount
    {
      get { return _discount; }
      set { _discount = value; }
    }
    /// <summary>
    /// The list is created once and has no setter, so protobuf-net fills it in place. Reading into
    /// an instance that already holds items appends to them. Without IsPacked, each element goes
    /// out as its own tag-9 entry.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _goodTypes = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(9, Name=@"goodTypes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> goodTypes
    {
      get { return _goodTypes; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Gives protobuf-net the store for unknown fields. The store is created only when
    /// createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
