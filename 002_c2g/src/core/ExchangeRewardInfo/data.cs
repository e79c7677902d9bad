/*
 * Holds one exchange reward entry as a protobuf-net message, with three required integers under
 * tags 1 to 3 and three repeated lists of item and exchange-reward sub-messages under tags 5 to 7.
 * On decode, the setters receive the scalar values and new elements are appended to the lists,
 * which keep the same instance for the object's whole life. Unknown tags are kept in the extension
 * store, so a decode followed by an encode does not drop them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace core.ExchangeRewardInfo {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : pb::IExtensible {
    public data() {}
    
    private int _refid;
    /// <summary>
    /// Required, so the value is written even when it is 0. It is encoded as a two's-complement
    /// varint, so a negative number takes ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"refid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int refid {
      get { return _refid; }
      set { _refid = value; }
    }

    private int _recieved;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"recieved", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int recieved {
      get { return _recieved; }
      set { _recieved = value; }
    }

    private int _recieveLimit;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"recieveLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int recieveLimit {
      get { return _recieveLimit; }
      set { _recieveLimit = value; }
    }

    /// <summary>
    /// The list is readonly and has only a getter, so the serializer adds decoded elements to this
    /// same list. Decoding into an instance that already holds items therefore appends to them
    /// rather than replacing them, so clear the list first when reusing an object.
    /// </summary>
    private readonly scg::List<core.UniformItem.data> _conditon = new scg::List<core.UniformItem.data>();
    [global::ProtoBuf.ProtoMember(5, Name=@"conditon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<core.UniformItem.data> conditon {
      get { return _conditon; }
    }

    private readonly scg::List<core.UniformItem.data> _rewards = new scg::List<core.UniformItem.data>();
    [global::ProtoBuf.ProtoMember(6, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<core.UniformItem.data> rewards {
      get { return _rewards; }
    }

    private readonly scg::List<core.ExchangeReward.data> _exchangeRewards = new scg::List<core.ExchangeReward.data>();
    [global::ProtoBuf.ProtoMember(7, Name=@"exchangeRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<core.ExchangeReward.data> exchangeRewards {
      get { return _exchangeRewards; }
    }
    /// <summary>
    /// Store for fields whose tags this class does not declare. GetExtensionObject passes it by
    /// reference, so the helper can create it lazily, and only when createIfMissing is true.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

}

#pragma warning restore 1591, 0612, 3021
#endregion
