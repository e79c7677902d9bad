/*
 * Carries an optional int group (field 1) and two repeated int lists, elements (field 2) and
 * toSelect (field 3), in one protobuf-net message.
 */
namespace c2g.S_QueryElemLevelInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _group = default(int);
    /// <summary>
    /// A group of 0 is not written and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int group
    {
      get { return _group; }
      set { _group = value; }
    }
    /// <summary>
    /// Not marked IsPacked, so each int is written with its own field-2 tag as a varint; the list
    /// is never null, and an empty one writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _elements = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"elements", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> elements
    {
      get { return _elements; }
    }
    /// <summary>
    /// Encoded exactly like elements, but under field 3.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _toSelect = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"toSelect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> toSelect
    {
      get { return _toSelect; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
