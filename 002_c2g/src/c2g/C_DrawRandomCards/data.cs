/*
 * Carries a draw request as an int, type, and two bools, free and once, in protobuf-net fields 1
 * to 3. Each field is omitted while at its default.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_DrawRandomCards
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		private int _type = default(int);
		/// <summary>
		/// A type of 0 is not written and reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		private bool _free = default(bool);
		/// <summary>
		/// A true bool goes on the wire as the varint 1. False equals DefaultValue and is never
		/// written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="free", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool free
		{
			get { return _free; }
			set { _free = value; }
		}

		private bool _once = default(bool);
		/// <summary>
		/// once follows the same rule: only true is sent, and an absent field reads as false.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="once", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool once
		{
			get { return _once; }
			set { _once = value; }
		}

		/// <summary>
		/// Keeps any fields this class does not declare, such as numbers above 3, from a read, so a
		/// later write sends them back.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
