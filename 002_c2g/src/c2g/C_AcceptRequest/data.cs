/*
 * Carries a playerId int and a pass bool as optional protobuf-net fields 1 and 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_AcceptRequest
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		private int _playerId = default(int);
		/// <summary>
		/// 0 is the DefaultValue, so a playerId of 0 is dropped on write, and a missing field reads
		/// as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}

		private bool _pass = default(bool);
		/// <summary>
		/// Only a true pass is written. False and absent both read as false, so the reading side
		/// cannot tell them apart.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="pass", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool pass
		{
			get { return _pass; }
			set { _pass = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
