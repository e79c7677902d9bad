/*
 * Protobuf-net message with a required GeneralErrorResult result at tag 1, an optional int amount
 * at tag 2 and a repeated string list inviteFriends at tag 3.
 */
namespace c2g.S_FacebookInviteFriend
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private core.ProtoEnum.GeneralErrorResult _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    private int _amount = default(int);
    /// <summary>
    /// amount is omitted when 0. The class does not keep amount equal to the inviteFriends count,
    /// so the two can differ.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int amount
    {
      get { return _amount; }
      set { _amount = value; }
    }
    /// <summary>
    /// Duplicates and order are kept as given: protobuf-net writes one tag-3 string record per
    /// element and appends them back in the same order when reading.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _inviteFriends = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"inviteFriends", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> inviteFriends
    {
      get { return _inviteFriends; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
