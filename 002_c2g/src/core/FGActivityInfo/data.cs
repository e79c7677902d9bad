/*
 * Carries one activity's settings as a protobuf-net message, with six required fields under tags 1
 * to 6, a repeated integer list under tag 7 and ten optional fields under tags 8 to 17. Required
 * fields are written on every serialize. Each optional field is skipped when it equals its
 * declared default, which is 0 for the integers and the empty string for the two strings, so after
 * a round trip a reader cannot tell an unsent optional field from one set to that default. Unknown
 * tags go into the extension store.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace core.FGActivityInfo {
  #region Messages
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : pb::IExtensible {
    public data() {}
    
    private int _aid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"aid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int aid {
      get { return _aid; }
      set { _aid = value; }
    }

    /// <summary>
    /// This required string has no initializer, so it is null on a new instance until it is set or
    /// decoded. The optional strings further down start as the empty string instead.
    /// </summary>
    private string _title;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string title {
      get { return _title; }
      set { _title = value; }
    }

    /// <summary>
    /// beginTime and endTime are 32-bit signed integers. This class does not fix their unit or
    /// their starting point, and it cannot hold values above int.MaxValue.
    /// </summary>
    private int _beginTime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"beginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int beginTime {
      get { return _beginTime; }
      set { _beginTime = value; }
    }

    private int _endTime;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int endTime {
      get { return _endTime; }
      set { _endTime = value; }
    }

    private int _rankShow;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"rankShow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rankShow {
      get { return _rankShow; }
      set { _rankShow = value; }
    }

    private int _rankLimit;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"rankLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rankLimit {
      get { return _rankLimit; }
      set { _rankLimit = value; }
    }

    /// <summary>
    /// IsPacked is not set, so each integer is written as its own tag-7 varint. An empty list
    /// writes nothing, and decoding appends to the existing list.
    /// </summary>
    private readonly scg::List<int> _showCardId = new scg::List<int>();
    [global::ProtoBuf.ProtoMember(7, Name=@"showCardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<int> showCardId {
      get { return _showCardId; }
    }

    private int _dpsRankShow;
    /// <summary>
    /// DefaultValue(0) together with IsRequired = false means the field is omitted when it is 0. A
    /// message that lacks tag 8 also leaves the backing field at 0, so both cases read back the
    /// same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"dpsRankShow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dpsRankShow {
      get { return _dpsRankShow; }
      set { _dpsRankShow = value; }
    }

    private int _dpsRankLimit;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"dpsRankLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dpsRankLimit {
      get { return _dpsRankLimit; }
      set { _dpsRankLimit = value; }
    }

    private int _closetime;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"closetime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int closetime {
      get { return _closetime; }
      set { _closetime = value; }
    }

    private int _mulDamageCard;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"mulDamageCard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mulDamageCard {
      get { return _mulDamageCard; }
      set { _mulDamageCard = value; }
    }

    /// <summary>
    /// Initialised to "" to match its DefaultValue attribute, so a fresh instance is in the same
    /// state as an omitted field. An unset value is not written, and decoding a message without tag
    /// 12 yields "" rather than null.
    /// </summary>
    private string _minMulLevel = "";
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"minMulLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string minMulLevel {
      get { return _minMulLevel; }
      set { _minMulLevel = value; }
    }

    private string _maxMulLevel = "";
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"maxMulLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string maxMulLevel {
      get { return _maxMulLevel; }
      set { _maxMulLevel = value; }
    }

    /// <summary>
    /// The four skill fields use consecutive tags 14 to 17 and are handled identically. Tags, not
    /// names or declaration order, identify fields on the wire, so adding another field needs a tag
    /// number that is not yet taken.
    /// </summary>
    private int _skill_1;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"skill_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int skill_1 {
      get { return _skill_1; }
      set { _skill_1 = value; }
    }

    private int _skill_2;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"skill_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int skill_2 {
      get { return _skill_2; }
      set { _skill_2 = value; }
    }

    private int _skill_3;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"skill_3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int skill_3 {
      get { return _skill_3; }
      set { _skill_3 = value; }
    }

    private int _skill_4;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"skill_4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int skill_4 {
      get { return _skill_4; }
      set { _skill_4 = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

}

#pragma warning restore 1591, 0612, 3021
#endregion
