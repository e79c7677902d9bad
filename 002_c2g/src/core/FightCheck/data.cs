/*
 * Groups a check time with two repeated lists, one of per-card and one of per-monster check
 * sub-messages, as a protobuf-net message. Only the time is required. Either list may be empty,
 * and then nothing is written for its tag.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace core.FightCheck {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : pb::IExtensible {
    public data() {}
    
    /// <summary>
    /// Required, so the value is written under tag 1 even when it is 0.
    /// </summary>
    private int _checkTime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"checkTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int checkTime {
      get { return _checkTime; }
      set { _checkTime = value; }
    }

    /// <summary>
    /// Readonly list that decoding fills by appending. A reused instance keeps its earlier entries
    /// unless the list is cleared.
    /// </summary>
    private readonly scg::List<core.CardCheck.data> _cards = new scg::List<core.CardCheck.data>();
    [global::ProtoBuf.ProtoMember(2, Name=@"cards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<core.CardCheck.data> cards {
      get { return _cards; }
    }

    private readonly scg::List<core.MonsterCheck.data> _monsters = new scg::List<core.MonsterCheck.data>();
    [global::ProtoBuf.ProtoMember(3, Name=@"monsters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<core.MonsterCheck.data> monsters {
      get { return _monsters; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

}

#pragma warning restore 1591, 0612, 3021
#endregion
