/*
 * A protobuf message named data with two repeated int lists, chipIds at field 1 and chipCounts at
 * field 2, each encoded unpacked as one tagged varint per element.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_CardChipSolve
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}
		
		private readonly global::System.Collections.Generic.List<int> _chipIds = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(1, Name="chipIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> chipIds
		{
			get { return _chipIds; }
		}
		
		private readonly global::System.Collections.Generic.List<int> _chipCounts = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// The length of this list is not tied to chipIds, so if entries correspond by position,
		/// the caller must fill both lists in the same order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="chipCounts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> chipCounts
		{
			get { return _chipCounts; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
