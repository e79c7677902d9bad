/*
 * Carries two ints, buildingType and itemType, as fields 1 and 2, plus a repeated list of
 * core.UniformItem.data entries as field 3. Each int is left out when it is 0, and the list adds
 * bytes only when it has elements.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_GuildBuilding_Donate
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// A buildingType of 0 is the default and is omitted, and the same holds for itemType
		/// below.
		/// </summary>
		private int _buildingType = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="buildingType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buildingType
		{
			get { return _buildingType; }
			set { _buildingType = value; }
		}

		private int _itemType = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="itemType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int itemType
		{
			get { return _itemType; }
			set { _itemType = value; }
		}

		/// <summary>
		/// Has no setter, so callers add items to this list; decoding appends to it, and each
		/// element is written as a separate field-3 entry, in list order.
		/// </summary>
		private readonly List<core.UniformItem.data> _itemList = new List<core.UniformItem.data>();
		[global::ProtoBuf.ProtoMember(3, Name="itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<core.UniformItem.data> itemList
		{
			get { return _itemList; }
		}

		/// <summary>
		/// Keeps fields beyond 1 to 3 so they are preserved when the message is re-encoded.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
