/*
 * Declares a protobuf message carrying a single optional long, sId, tagged 1 and starting at zero.
 */
#pragma warning disable 1591, 0612, 0618, 3021

#region Designer generated code

namespace c2g.C_UrlQueryFightReviewInfo {

  #region Messages
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"data")]
  public class data : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private long _sId;
    /// <summary>
    /// sId 128 encodes as 08 80 01, the smallest value needing two varint bytes; negative values
    /// take ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long sId {
      get { return _sId; }
      set { _sId = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

#pragma warning restore 1591, 0612, 0618, 3021
}

#endregion
