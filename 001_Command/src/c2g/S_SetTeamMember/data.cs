/*
 * Declares a protobuf-net message contract holding a success flag and three optional integers
 * under field numbers 1 to 4. protobuf-net reads the attributes to serialize and deserialize it;
 * the class itself only stores the values.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace c2g.S_SetTeamMember
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name = @"data")]
	public class data : ProtoBuf.IExtensible
	{
		private bool _success;
		private int _type;
		private int _pos;
		private int _sId;
		/// <summary>
		/// Holds wire fields that match no declared member, so they survive a read-then-write round
		/// trip; GetExtensionObject creates it only when asked to.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	
		  /// <summary>
		  /// Because the default is false, protobuf-net skips writing success when it is false, and
		  /// a reader then sees the field's initial false.
		  /// </summary>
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
		  [global::System.ComponentModel.DefaultValue(default(int))]
		  [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		  public int pos
		  {
			  get { return _pos; }
			  set { _pos = value; }
		  }
		  [global::System.ComponentModel.DefaultValue(default(int))]
		  [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		  public int sId
		  {
			  get { return _sId; }
			  set { _sId = value; }
		  }
	}
	
}
