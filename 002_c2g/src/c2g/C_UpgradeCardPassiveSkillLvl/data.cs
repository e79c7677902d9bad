/*
 * Declares a protobuf message with two optional ints, sId on tag 1 and passiveIdx on tag 2, both
 * defaulting to zero.
 */
#pragma warning disable 1591, 0612, 0618, 3021

#region Designer generated code

namespace c2g.C_UpgradeCardPassiveSkillLvl {

  #region Messages
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"data")]
  public class data : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private int _sId;
    /// <summary>
    /// Key byte 08; sId 5 encodes as 08 05.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int sId {
      get { return _sId; }
      set { _sId = value; }
    }

    private int _passiveIdx;
    /// <summary>
    /// Key byte 10; with sId 5 and passiveIdx 2 the body is 08 05 10 02, and passiveIdx 0 drops the
    /// last two bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"passiveIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int passiveIdx {
      get { return _passiveIdx; }
      set { _passiveIdx = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

#pragma warning restore 1591, 0612, 0618, 3021
}

#endregion
