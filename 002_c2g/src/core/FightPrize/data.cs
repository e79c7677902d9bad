/*
 * Describes one prize as three required integers (a type, an id and an amount), serialized by
 * protobuf-net under tags 1 to 3. The fight review message later in this document uses it as the
 * element type of its reward list.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace core.FightPrize {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : pb::IExtensible {
    public data() {}
    
    private int _prizeType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"prizeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int prizeType {
      get { return _prizeType; }
      set { _prizeType = value; }
    }

    private int _prizeID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"prizeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int prizeID {
      get { return _prizeID; }
      set { _prizeID = value; }
    }

    /// <summary>
    /// A plain signed varint. A negative amount is accepted and takes ten bytes on the wire.
    /// </summary>
    private int _amount;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int amount {
      get { return _amount; }
      set { _amount = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

}

#pragma warning restore 1591, 0612, 3021
#endregion
