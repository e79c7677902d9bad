/*
 * Five required fields make up this protobuf-net message: an int time, a
 * core.ProtoEnum.GuildLogType under tag 2, and three strings param1 to param3 under tags 3 to 5.
 */
namespace core.GuildLogInfo {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
  public class data : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An int, unlike the long createTime in core.GuildInfo.data, so it holds values only up to
    /// int.MaxValue.
    /// </summary>
    private int _time;
    private core.ProtoEnum.GuildLogType _type;
    /// <summary>
    /// The three string fields have no initializer and stay null until set or read.
    /// </summary>
    private string _param1;
    private string _param2;
    private string _param3;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time {
      get {
        return _time;
      }
      set {
        _time = value;
      }
    }

    /// <summary>
    /// The enum is written as its underlying integer varint, so renumbering GuildLogType members
    /// changes what existing messages decode to.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GuildLogType type {
      get {
        return _type;
      }
      set {
        _type = value;
      }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "param1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string param1 {
      get {
        return _param1;
      }
      set {
        _param1 = value;
      }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "param2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string param2 {
      get {
        return _param2;
      }
      set {
        _param2 = value;
      }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "param3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string param3 {
      get {
        return _param3;
      }
      set {
        _param3 = value;
      }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
