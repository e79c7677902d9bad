/*
 * Declares a protobuf message with three optional ints, sid, washType and times, on tags 1 to 3;
 * each is written only when nonzero and reads back as zero when absent.
 */
#pragma warning disable 1591, 0612, 0618, 3021

#region Designer generated code

namespace c2g.C_WashEquip {

  #region Messages
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"data")]
  public class data : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private int _sid;
    /// <summary>
    /// Key byte 08 precedes the sid varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int sid {
      get { return _sid; }
      set { _sid = value; }
    }

    private int _washType;
    /// <summary>
    /// Key byte 10; a washType of zero is indistinguishable on the wire from an unset one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"washType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int washType {
      get { return _washType; }
      set { _washType = value; }
    }

    private int _times;
    /// <summary>
    /// Key byte 18; sid 4, washType 1 and times 10 give 08 04 10 01 18 0A.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int times {
      get { return _times; }
      set { _times = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

#pragma warning restore 1591, 0612, 0618, 3021
}

#endregion
