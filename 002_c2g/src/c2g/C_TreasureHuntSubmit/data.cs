/*
 * Declares a protobuf message holding a single int, opType, on field 1; a zero opType is left off
 * the wire and reads back as zero.
 */
#pragma warning disable 1591, 0612, 0618, 3021

#region Designer generated code

namespace c2g.C_TreasureHuntSubmit {

  #region Messages
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"data")]
  public class data : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private int _opType;
    /// <summary>
    /// Varint with key byte 08, so opType 5 is sent as 08 05, while any negative value takes ten
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"opType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int opType {
      get { return _opType; }
      set { _opType = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

#pragma warning restore 1591, 0612, 0618, 3021
}

#endregion
