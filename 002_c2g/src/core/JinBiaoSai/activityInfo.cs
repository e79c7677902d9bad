/*
 * Bundles a begin and end time, a refresh time, a server time and a list of rewardItem entries as
 * one protobuf-net message. All four times are 32-bit ints with a zero default, so a zero time is
 * omitted on write and an absent one reads as zero. A reader cannot tell a sent zero from a
 * missing field. rewardList uses rewardItem, the same element type that roomInfo carries.
 */
namespace core.JinBiaoSai
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"activityInfo")]
  public class activityInfo : global::ProtoBuf.IExtensible
  {
    public activityInfo() {}

    /// <summary>
    /// Field 1. The four int fields share DataFormat.TwosComplement, a plain varint in which a
    /// negative value takes ten bytes.
    /// </summary>
    private int _beginTime = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"beginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int beginTime
    {
      get { return _beginTime; }
      set { _beginTime = value; }
    }
    private int _endTime = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    private int _refreshTime = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"refreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int refreshTime
    {
      get { return _refreshTime; }
      set { _refreshTime = value; }
    }
    private int _serverTime = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int serverTime
    {
      get { return _serverTime; }
      set { _serverTime = value; }
    }
    /// <summary>
    /// Getter-only and created with the object, so it is never null. protobuf-net fills it element
    /// by element, and each rewardItem is written as its own length-delimited entry under field 5.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.JinBiaoSai.rewardItem> _rewardList = new global::System.Collections.Generic.List<core.JinBiaoSai.rewardItem>();
    [global::ProtoBuf.ProtoMember(5, Name=@"rewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.JinBiaoSai.rewardItem> rewardList
    {
      get { return _rewardList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
