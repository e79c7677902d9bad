/*
 * Declares a protobuf message with no fields, so every field it receives lands in the extension
 * object and is written back unchanged.
 */
namespace core.FightReviewInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"factionSideInfo")]
  public class factionSideInfo : global::ProtoBuf.IExtensible
  {
    public factionSideInfo() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
