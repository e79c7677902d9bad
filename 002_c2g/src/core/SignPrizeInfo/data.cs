/*
 * Describes a prize period as a protobuf-net message: an aid and title, two pairs of integer
 * bounds (beginTime/endTime and acceptBeginTime/acceptEndTime), and a list of award items. The
 * class checks no ordering between the bounds, so whatever a setter receives is stored and encoded
 * as it is.
 */
namespace core.SignPrizeInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _aid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"aid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int aid
    {
      get { return _aid; }
      set { _aid = value; }
    }
    private string _title = "";
    /// <summary>
    /// The title is a length-delimited UTF-8 string. For example, a three-character ASCII title
    /// costs one key byte, one length byte and three data bytes.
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
    private int _acceptBeginTime = default(int);
    /// <summary>
    /// The accept bounds are separate from beginTime and endTime. A zero in either cannot be told
    /// apart on the wire from a field never set, because zero is the default and is skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"acceptBeginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int acceptBeginTime
    {
      get { return _acceptBeginTime; }
      set { _acceptBeginTime = value; }
    }
    private int _acceptEndTime = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"acceptEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int acceptEndTime
    {
      get { return _acceptEndTime; }
      set { _acceptEndTime = value; }
    }
    private readonly global::System.Collections.Generic.List<core.UniformItem.data> _awards = new global::System.Collections.Generic.List<core.UniformItem.data>();
    /// <summary>
    /// awards uses tag 7 and is filled in place like the other getter-only lists. Deserializing
    /// into a reused instance adds to the items already present.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.UniformItem.data> awards
    {
      get { return _awards; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
