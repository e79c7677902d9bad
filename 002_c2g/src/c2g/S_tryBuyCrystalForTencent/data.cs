/*
 * Uses the same three fields (ret, balance, canBuy) with the same field numbers as the balance
 * reply, here for a crystal purchase attempt reply.
 */
namespace c2g.S_tryBuyCrystalForTencent
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _ret = default(int);
    /// <summary>
    /// All three ints are optional with a default of 0, so only non-zero values reach the wire.
    /// Keep the field numbers fixed, since decoding matches fields by number, not by name.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    private int _balance = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"balance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int balance
    {
      get { return _balance; }
      set { _balance = value; }
    }
    private int _canBuy = default(int);
    /// <summary>
    /// canBuy is an int rather than a bool, so any non-zero value is written and survives the round
    /// trip.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"canBuy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int canBuy
    {
      get { return _canBuy; }
      set { _canBuy = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
