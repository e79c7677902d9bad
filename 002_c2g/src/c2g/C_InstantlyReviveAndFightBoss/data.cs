/*
 * A protobuf-net message of three optional booleans at tags 1 to 3, each written as a one-byte
 * varint when true.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_InstantlyReviveAndFightBoss
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// False equals the declared default, so a false payCrystal is left out entirely; true
		/// writes tag 1 with value 1.
		/// </summary>
		private bool _payCrystal = default(bool);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="payCrystal", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool payCrystal
		{
			get { return _payCrystal; }
			set { _payCrystal = value; }
		}

		/// <summary>
		/// With all three flags false, the serialized message is empty apart from retained unknown
		/// fields.
		/// </summary>
		private bool _mass = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="mass", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool mass
		{
			get { return _mass; }
			set { _mass = value; }
		}

		/// <summary>
		/// Tag 3 is set independently; nothing here links checkVip to payCrystal or mass.
		/// </summary>
		private bool _checkVip = default(bool);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="checkVip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool checkVip
		{
			get { return _checkVip; }
			set { _checkVip = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
