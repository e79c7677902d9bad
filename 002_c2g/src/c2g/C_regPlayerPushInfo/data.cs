/*
 * Declares a protobuf message with two optional strings, serverKey on tag 1 and regId on tag 2,
 * both starting as empty strings.
 */
#pragma warning disable 1591, 0612, 0618, 3021

#region Designer generated code

namespace c2g.C_regPlayerPushInfo {

  #region Messages
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"data")]
  public class data : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private string _serverKey = string.Empty;
    /// <summary>
    /// Key byte 0A; a serverKey equal to the empty default is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"serverKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string serverKey {
      get { return _serverKey; }
      set { _serverKey = value; }
    }

    private string _regId = string.Empty;
    /// <summary>
    /// Key byte 12; if only regId "x" is set, the body is 12 01 78.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"regId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string regId {
      get { return _regId; }
      set { _regId = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

#pragma warning restore 1591, 0612, 0618, 3021
}

#endregion
