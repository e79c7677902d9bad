/*
 * Describes one rank-prize entry as a protobuf-net message of four required int fields at tags 1
 * to 4. Because every field is required, each one is written on serialization even when it is
 * zero, unlike the optional fields in RandomCardInfo.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;

namespace core.RankPrizeInfo
{
  [global::ProtoBuf.ProtoContract(Name = "data")]
  [global::System.Serializable]
  public class data : pb::IExtensible
  {
    public data() {}

    private int _refid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"refid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int refid
    {
      get { return _refid; }
      set { _refid = value; }
    }

    /// <summary>
    /// fromRank and toRank are independent ints. Nothing here checks that fromRank is not greater
    /// than toRank, or decides whether the bounds are inclusive.
    /// </summary>
    private int _fromRank;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"fromRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fromRank
    {
      get { return _fromRank; }
      set { _fromRank = value; }
    }

    private int _toRank;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"toRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int toRank
    {
      get { return _toRank; }
      set { _toRank = value; }
    }

    private int _mailID;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"mailID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mailID
    {
      get { return _mailID; }
      set { _mailID = value; }
    }
    /// <summary>
    /// Keeps undeclared fields across a read and a later write, as the other messages do.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion

}
