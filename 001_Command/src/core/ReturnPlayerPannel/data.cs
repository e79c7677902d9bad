/*
 * Wraps four required fields as one protobuf-net message: two int times, an int activity and a
 * string title. Tags 1 to 4 fix the wire layout, so changing a number breaks payloads that were
 * already encoded.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;

namespace core.ReturnPlayerPannel
{
  [global::ProtoBuf.ProtoContract(Name = "data")]
  [global::System.Serializable]
  public class data : pb::IExtensible
  {
    public data() {}

    /// <summary>
    /// beginTime and endTime are 32-bit ints with no unit set by this class, and nothing checks
    /// that the end comes after the begin.
    /// </summary>
    private int _beginTime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"beginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int beginTime
    {
      get { return _beginTime; }
      set { _beginTime = value; }
    }

    private int _endTime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }

    private int _activity;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"activity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int activity
    {
      get { return _activity; }
      set { _activity = value; }
    }

    /// <summary>
    /// title has no initializer, so a new instance starts with null here, while the int fields
    /// start at zero.
    /// </summary>
    private string _title;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion

}
