/*
 * Carries sign-in state as four optional integers under tags 1 to 4 and a repeated list of sign-in
 * prize messages under tag 5. Each integer defaults to 0, which protobuf-net omits when writing. A
 * receiver therefore sees 0 both when the value was zero and when the tag was missing.
 */
namespace c2g.S_LoadSignInInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private int _signInCount;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"signInCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int signInCount
    {
      get { return _signInCount; }
      set { _signInCount = value; }
    }
    /// <summary>
    /// Although it is named like a flag, this is an int, and protobuf-net does not limit it to 0
    /// and 1. Any nonzero value is written as a varint, and the same holds for the two fields
    /// below.
    /// </summary>
    private int _isVipRewardPickedUp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isVipRewardPickedUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isVipRewardPickedUp
    {
      get { return _isVipRewardPickedUp; }
      set { _isVipRewardPickedUp = value; }
    }
    private int _isCardPickedUp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isCardPickedUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isCardPickedUp
    {
      get { return _isCardPickedUp; }
      set { _isCardPickedUp = value; }
    }
    private int _isSignIned;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isSignIned", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isSignIned
    {
      get { return _isSignIned; }
      set { _isSignIned = value; }
    }
    /// <summary>
    /// The prize list has no setter, so reading into an existing instance appends to it. Clear it
    /// first when reusing an instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.SignInPrize.data> _items = new global::System.Collections.Generic.List<core.SignInPrize.data>();
    [global::ProtoBuf.ProtoMember(5, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.SignInPrize.data> items
    {
      get { return _items; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
