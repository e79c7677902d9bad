/*
 * Carries a repeated int list, commissionIDs, as field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_GetCommissionInfo
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// Has no setter, so callers add IDs to it; because the field is not packed, each ID is
		/// written as its own tag-and-varint entry.
		/// </summary>
		private readonly List<int> _commissionIDs = new List<int>();
		[global::ProtoBuf.ProtoMember(1, Name="commissionIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> commissionIDs
		{
			get { return _commissionIDs; }
		}

		/// <summary>
		/// Store for unknown fields.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
