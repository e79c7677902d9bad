/*
 * A protobuf-net message of seven required integer fields, tags 1 to 7, with no logic of its own;
 * values are set by callers or by the deserializer and read back as stored.
 */
namespace core.GuildDungeon {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
  public class data : global::ProtoBuf.IExtensible
  {
    private int _refId;
    private int _state;
    private int _remainTime;
    private int _attempts;
    private int _progress;
    private int _killBossTimes;
    private int _todayRefreshTimes;

    /// <summary>
    /// Required, so the field is written on every serialization even when it is 0, unlike optional
    /// fields that carry a DefaultValue; all seven members follow this rule, and TwosComplement
    /// writes a plain varint, so a negative value costs ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "refId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int refId {
      get {
        return _refId;
      }
      set {
        _refId = value;
      }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state {
      get {
        return _state;
      }
      set {
        _state = value;
      }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "remainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int remainTime {
      get {
        return _remainTime;
      }
      set {
        _remainTime = value;
      }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "attempts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attempts {
      get {
        return _attempts;
      }
      set {
        _attempts = value;
      }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int progress {
      get {
        return _progress;
      }
      set {
        _progress = value;
      }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "killBossTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int killBossTimes {
      get {
        return _killBossTimes;
      }
      set {
        _killBossTimes = value;
      }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = "todayRefreshTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int todayRefreshTimes {
      get {
        return _todayRefreshTimes;
      }
      set {
        _todayRefreshTimes = value;
      }
    }

    /// <summary>
    /// Holds fields read from the wire whose tags this class does not declare, so a read-then-write
    /// keeps them; it stays null until protobuf-net asks for it with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
