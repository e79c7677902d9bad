/*
 * Declares a protobuf message with a single optional int, achieveId, tagged 1.
 */
#pragma warning disable 1591, 0612, 0618, 3021

#region Designer generated code

namespace c2g.C_UpdateAchieve {

  #region Messages
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"data")]
  public class data : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private int _achieveId;
    /// <summary>
    /// Two's-complement varint: achieveId 1 encodes as 08 01, while -1 grows to eleven bytes
    /// including the key; zero is not written at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"achieveId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int achieveId {
      get { return _achieveId; }
      set { _achieveId = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

#pragma warning restore 1591, 0612, 0618, 3021
}

#endregion
