/*
 * Declares a protobuf message of nine optional strings on tags 1 to 9 followed by an optional int,
 * showRechargeRes, on tag 10. Every string starts as an empty string rather than null and, like
 * the int at zero, is skipped during serialization while it equals its default. Tag numbers, not
 * property names, identify fields on the wire, so renumbering a member breaks exchange with peers
 * using the current layout.
 */
#pragma warning disable 1591, 0612, 0618, 3021

#region Designer generated code

namespace c2g.C_getBalanceForTencent {

  #region Messages
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"data")]
  public class data : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Length-prefixed UTF-8 under key byte 0A; the string keys then step by 08: 12, 1A, 22, 2A,
    /// 32, 3A, 42 and 4A for tags 2 to 9.
    /// </summary>
    private string _sessionID = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sessionID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string sessionID {
      get { return _sessionID; }
      set { _sessionID = value; }
    }

    private string _sessionType = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sessionType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string sessionType {
      get { return _sessionType; }
      set { _sessionType = value; }
    }

    /// <summary>
    /// Key byte 22; each string here is sent as its length followed by its UTF-8 bytes, so an
    /// openid of five ASCII characters takes seven bytes including the key.
    /// </summary>
    private string _openid = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string openid {
      get { return _openid; }
      set { _openid = value; }
    }

    private string _openkey = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"openkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string openkey {
      get { return _openkey; }
      set { _openkey = value; }
    }

    /// <summary>
    /// An empty payToken is not written, so a reader cannot tell it from a field that was never
    /// set.
    /// </summary>
    private string _payToken = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"payToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string payToken {
      get { return _payToken; }
      set { _payToken = value; }
    }

    private string _pf = string.Empty;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"pf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string pf {
      get { return _pf; }
      set { _pf = value; }
    }

    private string _pfkey = string.Empty;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"pfkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string pfkey {
      get { return _pfkey; }
      set { _pfkey = value; }
    }

    private string _appid = string.Empty;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"appid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string appid {
      get { return _appid; }
      set { _appid = value; }
    }

    private string _appkey = string.Empty;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"appkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string appkey {
      get { return _appkey; }
      set { _appkey = value; }
    }

    /// <summary>
    /// Varint field under key byte 50, since tag 10 shifted left three bits is 80; a value of 1 is
    /// sent as 50 01, and zero is omitted.
    /// </summary>
    private int _showRechargeRes;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"showRechargeRes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int showRechargeRes {
      get { return _showRechargeRes; }
      set { _showRechargeRes = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

#pragma warning restore 1591, 0612, 0618, 3021
}

#endregion
