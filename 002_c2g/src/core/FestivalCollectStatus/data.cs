/*
 * Records the state of one collect entry as a protobuf-net message. It has required integers under
 * tags 1, 2 and 5 and two repeated lists under tags 3 and 4. The lists are readonly and are filled
 * in place during decode, while the scalar tags are written every time.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace core.FestivalCollectStatus {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : pb::IExtensible {
    public data() {}
    
    private int _refid;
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

    /// <summary>
    /// The field of the same name in the exchange reward message holds item sub-messages, but this
    /// list holds plain integers. IsPacked is not set, so each integer is written as a separate
    /// varint under tag 3.
    /// </summary>
    private readonly scg::List<int> _conditon = new scg::List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"conditon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<int> conditon {
      get { return _conditon; }
    }

    private readonly scg::List<core.UniformItem.data> _rewards = new scg::List<core.UniformItem.data>();
    [global::ProtoBuf.ProtoMember(4, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<core.UniformItem.data> rewards {
      get { return _rewards; }
    }

    /// <summary>
    /// Declared after the lists but carries tag 5. protobuf-net writes members in tag order, so
    /// their position in the source does not change the encoding.
    /// </summary>
    private int _remainTimes;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"remainTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int remainTimes {
      get { return _remainTimes; }
      set { _remainTimes = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

}

#pragma warning restore 1591, 0612, 3021
#endregion
