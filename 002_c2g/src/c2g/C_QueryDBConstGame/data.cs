/*
 * Defines a protobuf-net message whose only field is version, an optional int under tag 1, with
 * unknown tags preserved through the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_QueryDBConstGame
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		private int _version = default(int);
		/// <summary>
		/// Encoded as key byte 08 plus a varint, so version = 1 gives 08 01; a value of 0 matches
		/// DefaultValue and is left out.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int version
		{
			get { return _version; }
			set { _version = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
