/*
 * Declares a protobuf message without members, whose encoded body is empty unless it carries
 * unknown fields from an earlier read.
 */
#pragma warning disable 1591, 0612, 0618, 3021

#region Designer generated code

namespace c2g.C_UpdateJinBiaoSaiPlayer {

  #region Messages
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"data")]
  public class data : global::ProtoBuf.IExtensible {
    /// <summary>
    /// createIfMissing true allocates the store when absent; false may return null.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

#pragma warning restore 1591, 0612, 0618, 3021
}

#endregion
