/*
 * Declares a protobuf message with three optional fields, a long cId, an int idx and a string
 * value, on tags 1 to 3; each is left off the wire while it holds its default, so a reader sees
 * zero or empty for both unset and default values.
 */
#pragma warning disable 1591, 0612, 0618, 3021

#region Designer generated code

namespace c2g.C_UpdateClientData {

  #region Messages
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"data")]
  public class data : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private long _cId;
    /// <summary>
    /// Encoded as a 64-bit varint behind key byte 08, so ids above int.MaxValue survive intact.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long cId {
      get { return _cId; }
      set { _cId = value; }
    }

    private int _idx;
    /// <summary>
    /// Key byte 10; idx 3 is sent as 10 03.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int idx {
      get { return _idx; }
      set { _idx = value; }
    }

    private string _value = string.Empty;
    /// <summary>
    /// Length-prefixed UTF-8 string under key byte 1A.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string value {
      get { return _value; }
      set { _value = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

#pragma warning restore 1591, 0612, 0618, 3021
}

#endregion
