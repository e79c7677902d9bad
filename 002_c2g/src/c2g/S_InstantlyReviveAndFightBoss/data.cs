/*
 * Bundles a required result code with four optional values in field numbers 1 to 5 of one
 * protobuf-net message: an int damage, a bool gotKiller, a repeated list of core.FightPrize.data
 * and an int getFightCD. Only res is written unconditionally; each other scalar is dropped when it
 * equals its default, and the list is dropped when empty.
 */
namespace c2g.S_InstantlyReviveAndFightBoss
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private core.ProtoEnum.GeneralErrorResult _res;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult res
    {
      get { return _res; }
      set { _res = value; }
    }
    /// <summary>
    /// A damage of 0 is not sent and reads back as 0; negative values encode as ten-byte varints
    /// under TwosComplement.
    /// </summary>
    private int _damage = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int damage
    {
      get { return _damage; }
      set { _damage = value; }
    }
    /// <summary>
    /// false matches the default and is skipped, so field 3 appears only when gotKiller is true.
    /// </summary>
    private bool _gotKiller = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gotKiller", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool gotKiller
    {
      get { return _gotKiller; }
      set { _gotKiller = value; }
    }
    /// <summary>
    /// Readonly and never null; deserialization adds entries to this list rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.FightPrize.data> _prizeList = new global::System.Collections.Generic.List<core.FightPrize.data>();
    [global::ProtoBuf.ProtoMember(4, Name=@"prizeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.FightPrize.data> prizeList
    {
      get { return _prizeList; }
    }
    /// <summary>
    /// Like damage, a getFightCD of 0 is not written, so 0 and an absent field 5 read back the
    /// same.
    /// </summary>
    private int _getFightCD = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"getFightCD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int getFightCD
    {
      get { return _getFightCD; }
      set { _getFightCD = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
