/*
 * Protobuf-net message with three repeated string lists, askFriends, sentFriends and
 * inviteFriends, at tags 1 to 3. The lists are independent: nothing here stops one entry from
 * appearing in several lists, or more than once in one.
 */
namespace c2g.S_FacebookPlayerListInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// All three lists are get-only and created with the object, so they are never null;
    /// protobuf-net adds decoded strings into them in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _askFriends = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name=@"askFriends", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> askFriends
    {
      get { return _askFriends; }
    }
    private readonly global::System.Collections.Generic.List<string> _sentFriends = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name=@"sentFriends", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> sentFriends
    {
      get { return _sentFriends; }
    }
    /// <summary>
    /// An empty list writes no tag-3 records, so the reader cannot tell it apart from an absent
    /// field.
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
