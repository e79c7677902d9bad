/*
 * Sends a repeated list of integer card ids under tag 1.
 */
namespace c2g.S_LoadCardManual
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private readonly global::System.Collections.Generic.List<int> _cardIdList = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// TwosComplement writes each id as a plain, unpacked varint. A negative id such as -1 takes
    /// ten bytes on the wire, while small positive ids take one or two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"cardIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> cardIdList
    {
      get { return _cardIdList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
