/*
 * A protobuf-net contract carrying a repeated list of 64-bit sids as field 1. An empty list writes
 * nothing.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_TakedownEquipList
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// The list is readonly and has only a getter, so callers add to it. Protobuf-net fills it
		/// in place, writing one tagged varint per entry because packing is not enabled.
		/// </summary>
		private readonly List<long> _sidList = new List<long>();
		[global::ProtoBuf.ProtoMember(1, Name="sidList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<long> sidList
		{
			get { return _sidList; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
