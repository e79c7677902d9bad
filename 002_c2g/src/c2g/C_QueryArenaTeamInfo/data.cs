/*
 * Defines a protobuf-net message with two optional integers, cid as tag 1 and teamType as tag 2,
 * read and written through plain property accessors; unknown tags are kept in an extension store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_QueryArenaTeamInfo
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		private long _cid = default(long);
		/// <summary>
		/// TwosComplement writes the value as a plain varint, so cid = 150 encodes as 08 96 01, a
		/// negative value costs ten bytes, and 0 equals the DefaultValue and is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long cid
		{
			get { return _cid; }
			set { _cid = value; }
		}

		private int _teamType = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="teamType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int teamType
		{
			get { return _teamType; }
			set { _teamType = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
