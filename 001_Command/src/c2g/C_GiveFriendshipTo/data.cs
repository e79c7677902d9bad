/*
 * Defines a protobuf-net message whose single field, number 1, holds a repeated list of strings,
 * with unknown fields kept in the extension object.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace c2g.C_GiveFriendshipTo
{
  [System.Serializable]
  [ProtoContract(Name = @"data")]
  public class data : IExtensible
  {
    private IExtension extensionObject;
    
    /// <summary>
    /// Created once and exposed without a setter, so deserialization appends to this list.
    /// </summary>
    private readonly List<string> _name = new List<string>();

    public data()
    {
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [ProtoMember(1, Name = @"name", DataFormat = DataFormat.Default)]
    public List<string> name
    {
      get { return _name; }
    }
  }
}
