/*
 * Holds the header of a time-limited activity panel as a protobuf-net message: an id, three time
 * values and a display name, all of them required. Every field is therefore written on each
 * serialize, even when it is zero. Unknown tags are kept in the extension store so they can be
 * written out again.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace core.FestivalCollectPannelInfo {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : pb::IExtensible {
    public data() {}
    
    private int _activityID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"activityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int activityID {
      get { return _activityID; }
      set { _activityID = value; }
    }

    /// <summary>
    /// beginTime, endTime and closeTime are independent 32-bit signed values. This class enforces
    /// no ordering among them.
    /// </summary>
    private int _beginTime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"beginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int beginTime {
      get { return _beginTime; }
      set { _beginTime = value; }
    }

    private int _endTime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int endTime {
      get { return _endTime; }
      set { _endTime = value; }
    }

    private int _closeTime;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"closeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int closeTime {
      get { return _closeTime; }
      set { _closeTime = value; }
    }

    /// <summary>
    /// The only string in this class, and it is required. It has no initializer, so a new instance
    /// holds null until it is assigned or decoded.
    /// </summary>
    private string _activityName;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"activityName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string activityName {
      get { return _activityName; }
      set { _activityName = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

}

#pragma warning restore 1591, 0612, 3021
#endregion
