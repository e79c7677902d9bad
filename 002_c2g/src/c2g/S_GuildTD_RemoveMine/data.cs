/*
 * Defines a protobuf-net message with a single optional integer field 1, mineID, and no result
 * code.
 */
namespace c2g.S_GuildTD_RemoveMine
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Zero equals the declared default, so a mineID of 0 is left off the wire and decodes back as
    /// 0, the same as when nothing is sent.
    /// </summary>
    private int _mineID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mineID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mineID
    {
      get { return _mineID; }
      set { _mineID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
