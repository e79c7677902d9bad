/*
 * Holds one role's state as a protobuf-net message. Tags 1 to 20 are required and written even
 * when zero; tags 21 to 24 are optional and left out when they equal zero or false. The split
 * matters when reading payloads that lack the optional tags, because those members then keep their
 * zero or false defaults. Most members are int counters, plus a uint id, a string name and a long
 * createTime. Undeclared tags are kept in the extension object, so a role that is serialized again
 * does not lose them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using scm = global::System.ComponentModel;

namespace core.RoleInfo
{
  [global::ProtoBuf.ProtoContract(Name = "data")]
  [global::System.Serializable]
  public class data : pb::IExtensible
  {
    public data() {}

    /// <summary>
    /// id is unsigned, and TwosComplement on a uint is a plain varint, so values above int.MaxValue
    /// encode in five bytes with no sign issues.
    /// </summary>
    private uint _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// name has no initializer, so it stays null until it is set or read.
    /// </summary>
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// createTime is a long; as a varint, a positive value such as 1,000,000,000 takes five bytes,
    /// while any negative value takes ten.
    /// </summary>
    private long _createTime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long createTime
    {
      get { return _createTime; }
      set { _createTime = value; }
    }

    /// <summary>
    /// vipLevel and teamLevel are plain ints, and no range is enforced on them here.
    /// </summary>
    private int _vipLevel;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vipLevel
    {
      get { return _vipLevel; }
      set { _vipLevel = value; }
    }

    private int _teamLevel;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"teamLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int teamLevel
    {
      get { return _teamLevel; }
      set { _teamLevel = value; }
    }

    private int _exp;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }

    /// <summary>
    /// The int counters from tag 7 through tag 19 accept any value, negatives included, and a
    /// negative value costs ten bytes on the wire. The class clamps nothing.
    /// </summary>
    private int _money;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int money
    {
      get { return _money; }
      set { _money = value; }
    }

    private int _token;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int token
    {
      get { return _token; }
      set { _token = value; }
    }

    private int _crystal;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"crystal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int crystal
    {
      get { return _crystal; }
      set { _crystal = value; }
    }

    /// <summary>
    /// activity is separate from tdActivity at tag 24; both are plain ints and nothing here links
    /// them.
    /// </summary>
    private int _activity;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"activity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int activity
    {
      get { return _activity; }
      set { _activity = value; }
    }

    private int _friendship;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"friendship", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int friendship
    {
      get { return _friendship; }
      set { _friendship = value; }
    }

    private int _sp;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"sp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sp
    {
      get { return _sp; }
      set { _sp = value; }
    }

    private int _dreamCoins;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"dreamCoins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dreamCoins
    {
      get { return _dreamCoins; }
      set { _dreamCoins = value; }
    }

    private int _soulStone;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"soulStone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int soulStone
    {
      get { return _soulStone; }
      set { _soulStone = value; }
    }

    private int _fame;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"fame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fame
    {
      get { return _fame; }
      set { _fame = value; }
    }

    private int _evolveStone;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"evolveStone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int evolveStone
    {
      get { return _evolveStone; }
      set { _evolveStone = value; }
    }

    /// <summary>
    /// initCardSid is required like the counters around it, so a zero value is still written.
    /// </summary>
    private int _initCardSid;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"initCardSid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int initCardSid
    {
      get { return _initCardSid; }
      set { _initCardSid = value; }
    }

    private int _soulCrystal;
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"soulCrystal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int soulCrystal
    {
      get { return _soulCrystal; }
      set { _soulCrystal = value; }
    }

    private int _expDust;
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"expDust", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int expDust
    {
      get { return _expDust; }
      set { _expDust = value; }
    }

    private int _icon;
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }

    /// <summary>
    /// From here on the fields are optional. Each has a DefaultValue matching its initializer, so
    /// zero or false is not written, and a reader that finds the tag missing keeps that default.
    /// </summary>
    private int _buySweepAttempts = default(int);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"buySweepAttempts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buySweepAttempts
    {
      get { return _buySweepAttempts; }
      set { _buySweepAttempts = value; }
    }

    private int _flameGold = default(int);
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"flameGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int flameGold
    {
      get { return _flameGold; }
      set { _flameGold = value; }
    }

    /// <summary>
    /// worldBossAutoFight is the only bool in this message; false is left out on write, like the
    /// int zeros around it.
    /// </summary>
    private bool _worldBossAutoFight = default(bool);
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"worldBossAutoFight", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool worldBossAutoFight
    {
      get { return _worldBossAutoFight; }
      set { _worldBossAutoFight = value; }
    }

    /// <summary>
    /// tdActivity holds the highest tag, 24. Giving a new member a number that is already in use
    /// would make existing payloads decode into the wrong property.
    /// </summary>
    private int _tdActivity = default(int);
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"tdActivity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tdActivity
    {
      get { return _tdActivity; }
      set { _tdActivity = value; }
    }
    /// <summary>
    /// Stores undeclared fields during reading so they survive when the role is serialized again.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion

}
