/*
 * Declares a protobuf message carrying one string, ID, on field 1, initialized to an empty string
 * rather than null.
 */
#pragma warning disable 1591, 0612, 0618, 3021

#region Designer generated code

namespace c2g.C_UpLoadingKaKaoID {

  #region Messages
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"data")]
  public class data : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private string _ID = string.Empty;
    /// <summary>
    /// Written length-prefixed as UTF-8 under key byte 0A; an empty ID equals the default and is
    /// skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string ID {
      get { return _ID; }
      set { _ID = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

#pragma warning restore 1591, 0612, 0618, 3021
}

#endregion
