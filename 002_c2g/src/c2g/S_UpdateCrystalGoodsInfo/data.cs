/*
 * Protobuf message carrying an optional crystal goods entry, an int goodsId and an int serverTime.
 * The nested entry is length-prefixed under tag 1, and the two ints are plain varints under tags 2
 * and 3.
 */
namespace c2g.S_UpdateCrystalGoodsInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Null is the default. When it is null nothing is written for tag 1, and a reader that finds
    /// no tag 1 leaves it null.
    /// </summary>
    private core.CrystalGoodsInfo.data _info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.CrystalGoodsInfo.data info
    {
      get { return _info; }
      set { _info = value; }
    }
    /// <summary>
    /// Zero is treated as the default and skipped, so goodsId 0 reads back the same as a missing
    /// id.
    /// </summary>
    private int _goodsId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goodsId
    {
      get { return _goodsId; }
      set { _goodsId = value; }
    }
    /// <summary>
    /// Stored as a 32-bit int, so it is limited to the int range. A value of 0 is not written, and
    /// negatives take ten bytes as varints.
    /// </summary>
    private int _serverTime = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int serverTime
    {
      get { return _serverTime; }
      set { _serverTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
