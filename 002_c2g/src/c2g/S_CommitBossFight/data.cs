/*
 * Protobuf-net message holding five optional varint integers, one repeated list of
 * CardTeamUpdateInfo.msg sub-messages and an optional success flag, numbered 1 to 7. Only
 * non-default values are written, and undeclared fields are kept in the extension object.
 */
namespace c2g.S_CommitBossFight
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Integers here use varint encoding: 0 is omitted, 300 takes two bytes, and a negative value
    /// takes ten.
    /// </summary>
    private int _damage = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int damage
    {
      get { return _damage; }
      set { _damage = value; }
    }
    private int _addExp = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"addExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int addExp
    {
      get { return _addExp; }
      set { _addExp = value; }
    }
    private int _prizeGold = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"prizeGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int prizeGold
    {
      get { return _prizeGold; }
      set { _prizeGold = value; }
    }
    private int _flameGold = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"flameGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int flameGold
    {
      get { return _flameGold; }
      set { _flameGold = value; }
    }
    /// <summary>
    /// The element type is CardTeamUpdateInfo.msg, not a .data type like the other nested members
    /// in these contracts. The list is readonly and never null, and each element is written as a
    /// separate field 5 entry.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.CardTeamUpdateInfo.msg> _cardInfos = new global::System.Collections.Generic.List<core.CardTeamUpdateInfo.msg>();
    [global::ProtoBuf.ProtoMember(5, Name=@"cardInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.CardTeamUpdateInfo.msg> cardInfos
    {
      get { return _cardInfos; }
    }
    /// <summary>
    /// Field 6 follows the list; false is not written, and an absent field reads as false.
    /// </summary>
    private bool _success = default(bool);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool success
    {
      get { return _success; }
      set { _success = value; }
    }
    /// <summary>
    /// Numbered 7 and declared last; a bossHp of 0 cannot be told apart from an absent one.
    /// </summary>
    private int _bossHp = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"bossHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bossHp
    {
      get { return _bossHp; }
      set { _bossHp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
