/*
 * Carries an int count as field 1 and a repeated string friendIds as field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_FacebookInviteFriend
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// Nothing in this class ties count to the number of entries in friendIds; each is encoded
		/// on its own, and a count of 0 is not written.
		/// </summary>
		private int _count = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}

		/// <summary>
		/// Read-only list: elements are added to it, and each is written as a separate field-2
		/// entry, so an empty list adds no bytes.
		/// </summary>
		private readonly List<string> _friendIds = new List<string>();
		[global::ProtoBuf.ProtoMember(2, Name="friendIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> friendIds
		{
			get { return _friendIds; }
		}

		/// <summary>
		/// Keeps unknown fields.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
