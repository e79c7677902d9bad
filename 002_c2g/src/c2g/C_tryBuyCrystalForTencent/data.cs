/*
 * Declares a protobuf message that opens with an optional int goodsID on tag 1, follows with nine
 * optional strings on tags 2 to 10, and ends with an optional int money on tag 11. The strings
 * start empty rather than null, and every field is skipped while it holds its default, so a reader
 * gets zero or empty for both unset and default values. The same string names sit one tag higher
 * than in the balance message, so bytes of one type decode into the wrong members of the other.
 */
#pragma warning disable 1591, 0612, 0618, 3021

#region Designer generated code

namespace c2g.C_tryBuyCrystalForTencent {

  #region Messages
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"data")]
  public class data : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private int _goodsID;
    /// <summary>
    /// Key byte 08; goodsID 3 encodes as 08 03.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goodsID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int goodsID {
      get { return _goodsID; }
      set { _goodsID = value; }
    }

    private string _sessionID = string.Empty;
    /// <summary>
    /// Key byte 12, then length and UTF-8 bytes; string keys continue 1A, 22, 2A, 32, 3A, 42, 4A
    /// and 52 through tag 10.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sessionID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string sessionID {
      get { return _sessionID; }
      set { _sessionID = value; }
    }

    private string _sessionType = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sessionType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string sessionType {
      get { return _sessionType; }
      set { _sessionType = value; }
    }

    private string _openid = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string openid {
      get { return _openid; }
      set { _openid = value; }
    }

    private string _openkey = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"openkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string openkey {
      get { return _openkey; }
      set { _openkey = value; }
    }

    /// <summary>
    /// An empty payToken equals the default and is skipped, so the reader cannot distinguish it
    /// from an absent one.
    /// </summary>
    private string _payToken = string.Empty;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"payToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string payToken {
      get { return _payToken; }
      set { _payToken = value; }
    }

    private string _pf = string.Empty;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"pf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string pf {
      get { return _pf; }
      set { _pf = value; }
    }

    private string _pfkey = string.Empty;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"pfkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string pfkey {
      get { return _pfkey; }
      set { _pfkey = value; }
    }

    private string _appid = string.Empty;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"appid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string appid {
      get { return _appid; }
      set { _appid = value; }
    }

    private string _appkey = string.Empty;
    /// <summary>
    /// Tag 10 is a string here, so its key byte is 52 rather than the varint key 50.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"appkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string appkey {
      get { return _appkey; }
      set { _appkey = value; }
    }

    private int _money;
    /// <summary>
    /// Key byte 58, from tag 11 shifted left three bits giving 88; money 600 encodes as 58 D8 04,
    /// and zero is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int money {
      get { return _money; }
      set { _money = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

#pragma warning restore 1591, 0612, 0618, 3021
}

#endregion
