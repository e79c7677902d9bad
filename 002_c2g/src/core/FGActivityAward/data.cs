/*
 * Describes one award band as a protobuf-net message: an id, two rank bounds and a repeated list
 * of item sub-messages. The three integers are required and are written on every serialize, while
 * the list is written only when it has elements.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace core.FGActivityAward {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : pb::IExtensible {
    public data() {}
    
    private int _awardID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"awardID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int awardID {
      get { return _awardID; }
      set { _awardID = value; }
    }

    /// <summary>
    /// minRank and maxRank are stored exactly as given. This class does not check that minRank is
    /// no larger than maxRank, and it does not fix which end of the range is inclusive.
    /// </summary>
    private int _minRank;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"minRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int minRank {
      get { return _minRank; }
      set { _minRank = value; }
    }

    private int _maxRank;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"maxRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxRank {
      get { return _maxRank; }
      set { _maxRank = value; }
    }

    /// <summary>
    /// IsPacked is not set, so each element is written as its own length-delimited entry under tag
    /// 4. Decoding appends these entries to this readonly list.
    /// </summary>
    private readonly scg::List<core.UniformItem.data> _itemList = new scg::List<core.UniformItem.data>();
    [global::ProtoBuf.ProtoMember(4, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<core.UniformItem.data> itemList {
      get { return _itemList; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

}

#pragma warning restore 1591, 0612, 3021
#endregion
