/*
 * Pairs a rune id with a count as a two-field protobuf-net message. Both fields are required ints,
 * so zero values are still written.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;

namespace core.RuneInfo
{
  [global::ProtoBuf.ProtoContract(Name = "data")]
  [global::System.Serializable]
  public class data : pb::IExtensible
  {
    public data() {}

    private int _runeId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"runeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int runeId
    {
      get { return _runeId; }
      set { _runeId = value; }
    }

    /// <summary>
    /// count is a signed int with no lower bound here; a negative count serializes and round-trips
    /// like any other value.
    /// </summary>
    private int _count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion

}
