// Requests of ShopMarketMgr (the group-buying purchase goes through the store's buy call).
namespace c2g.C_GroupBuyingPurchase
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// gid and count are fields 1 and 2; zero values are not written, so the receiver sees 0 for
    /// either when unset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gid { get; set; }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Only reachable through an IExtensible reference; passing false does not create a missing
    /// extension holder.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
