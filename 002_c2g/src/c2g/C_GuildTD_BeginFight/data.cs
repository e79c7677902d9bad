/*
 * Declares the protobuf message data for C_GuildTD_BeginFight with three optional ints:
 * mineOwnerCid, mineId and mercenarySID under tags 1 to 3. Each is a plain varint and is left out
 * when it equals 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_GuildTD_BeginFight
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// Tag 1; a negative value is still legal but takes ten bytes as a plain varint.
		/// </summary>
		private int _mineOwnerCid = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="mineOwnerCid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mineOwnerCid
		{
			get { return _mineOwnerCid; }
			set { _mineOwnerCid = value; }
		}

		/// <summary>
		/// Tag 2; unset and 0 read back the same because 0 is the declared default.
		/// </summary>
		private int _mineId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="mineId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mineId
		{
			get { return _mineId; }
			set { _mineId = value; }
		}

		/// <summary>
		/// Tag 3; kept as an int here, while the sid fields of the garrison messages use long.
		/// </summary>
		private int _mercenarySID = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="mercenarySID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mercenarySID
		{
			get { return _mercenarySID; }
			set { _mercenarySID = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
