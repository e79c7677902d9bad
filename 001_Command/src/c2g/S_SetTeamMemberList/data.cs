/*
 * Declares a protobuf-net message contract with an optional success flag, an optional integer and
 * a repeated integer list, under field numbers 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace c2g.S_SetTeamMemberList
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"data")]
	public class data : ProtoBuf.IExtensible
	{
		private bool _success;
		private int _type;
	    /// <summary>
	    /// Readonly and created with the object, so members is never null; deserialization appends
	    /// to this list, and callers fill it through Add.
	    /// </summary>
	    private readonly global::System.Collections.Generic.List<int> _members = new global::System.Collections.Generic.List<int>();
		private ProtoBuf.IExtension extensionObject;

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	
		  [global::System.ComponentModel.DefaultValue(default(bool))]
		  [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"success", DataFormat = ProtoBuf.DataFormat.Default)]
		  public bool success
		  {
			  get { return _success; }
			  set { _success = value; }
		  }
		  [global::System.ComponentModel.DefaultValue(default(int))]
		  [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		  public int type
		  {
			  get { return _type; }
			  set { _type = value; }
		  }
		  /// <summary>
		  /// Without IsPacked, each element goes out as its own field-3 varint, and an empty list
		  /// writes nothing.
		  /// </summary>
		  [ProtoBuf.ProtoMember(3, Name=@"members", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		  public global::System.Collections.Generic.List<int> members { get { return _members; } }
	}
	
}
