/*
 * Holds a single int teamType as protobuf field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_GetCardTeam
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// A teamType of 0 matches the default and is not encoded, so a receiver reads it as absent
		/// and falls back to 0.
		/// </summary>
		private int _teamType = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="teamType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int teamType
		{
			get { return _teamType; }
			set { _teamType = value; }
		}

		/// <summary>
		/// Keeps unrecognised fields across a decode and an encode.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
