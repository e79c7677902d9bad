/*
 * Protocol-buffer message with a chest id in field 1 and a list of item ids in field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_SelectItem
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		private int _chestId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="chestId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int chestId
		{
			get { return _chestId; }
			set { _chestId = value; }
		}

		/// <summary>
		/// Get-only and never null. Each id is written as its own varint under tag 2, in order, and
		/// repeated ids are all kept.
		/// </summary>
		private readonly List<int> _items = new List<int>();
		[global::ProtoBuf.ProtoMember(2, Name="items", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> items
		{
			get { return _items; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
