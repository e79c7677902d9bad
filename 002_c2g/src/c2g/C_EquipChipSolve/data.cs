/*
 * Carries two repeated int lists, chipIds as field 1 and chipCounts as field 2; nothing here keeps
 * their lengths equal.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_EquipChipSolve
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// The list is created at construction and has no setter, so callers add to it; because
		/// IsPacked is not set, each element is written as its own field-1 entry.
		/// </summary>
		private readonly List<int> _chipIds = new List<int>();
		[global::ProtoBuf.ProtoMember(1, Name="chipIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> chipIds
		{
			get { return _chipIds; }
		}

		/// <summary>
		/// Uses the same unpacked repeated encoding as chipIds, under field 2.
		/// </summary>
		private readonly List<int> _chipCounts = new List<int>();
		[global::ProtoBuf.ProtoMember(2, Name="chipCounts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> chipCounts
		{
			get { return _chipCounts; }
		}

		/// <summary>
		/// Store for unknown fields.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
