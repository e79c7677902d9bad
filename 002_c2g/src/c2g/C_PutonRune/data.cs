/*
 * A protobuf-net message with a 64-bit cardSid at tag 1 and two optional integers, runeId and
 * index, at tags 2 and 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_PutonRune
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// A zero cardSid is not written; any non-zero value is sent as a varint under tag 1.
		/// </summary>
		private long _cardSid = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="cardSid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long cardSid
		{
			get { return _cardSid; }
			set { _cardSid = value; }
		}

		/// <summary>
		/// runeId travels as its own varint under tag 2, and 0 is omitted like the other defaults.
		/// </summary>
		private int _runeId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="runeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int runeId
		{
			get { return _runeId; }
			set { _runeId = value; }
		}

		/// <summary>
		/// An index of 0 equals the default and is left out; -1 would be sign-extended to ten
		/// bytes.
		/// </summary>
		private int _index = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
