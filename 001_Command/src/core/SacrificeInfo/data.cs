/*
 * Records one sacrifice result as a protobuf-net message of eight required fields: two long ids,
 * five int fields and a long sacrificeTime. Because every field is required, each is written even
 * at zero, so the payload size depends only on the values' sizes and signs.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;

namespace core.SacrificeInfo
{
  [global::ProtoBuf.ProtoContract(Name = "data")]
  [global::System.Serializable]
  public class data : pb::IExtensible
  {
    public data() {}

    /// <summary>
    /// sId and cid are long, so ids beyond the int range encode without loss, as varints of up to
    /// ten bytes.
    /// </summary>
    private long _sId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "sId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long sId
    {
      get { return _sId; }
      set { _sId = value; }
    }

    private long _cid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long cid
    {
      get { return _cid; }
      set { _cid = value; }
    }

    private int _sacrificeID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "sacrificeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sacrificeID
    {
      get { return _sacrificeID; }
      set { _sacrificeID = value; }
    }

    private int _crystalCost;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "crystalCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int crystalCost
    {
      get { return _crystalCost; }
      set { _crystalCost = value; }
    }

    private int _goldCount;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "goldCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goldCount
    {
      get { return _goldCount; }
      set { _goldCount = value; }
    }

    /// <summary>
    /// isCritical is an int, not a bool, so it can hold any integer; the class does not restrict it
    /// to 0 or 1.
    /// </summary>
    private int _isCritical;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "isCritical", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isCritical
    {
      get { return _isCritical; }
      set { _isCritical = value; }
    }

    /// <summary>
    /// criticalTimes is kept separately from isCritical, and nothing here ties the two together, so
    /// a zero flag with a nonzero count can be represented.
    /// </summary>
    private int _criticalTimes;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = "criticalTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int criticalTimes
    {
      get { return _criticalTimes; }
      set { _criticalTimes = value; }
    }

    /// <summary>
    /// sacrificeTime is a long, unlike the int time fields in ReturnPlayerPannel.
    /// </summary>
    private long _sacrificeTime;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = "sacrificeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long sacrificeTime
    {
      get { return _sacrificeTime; }
      set { _sacrificeTime = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion

}
