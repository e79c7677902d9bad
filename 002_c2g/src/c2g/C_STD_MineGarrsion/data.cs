/*
 * Protocol-buffer message giving an owner id, a position and a mine id in fields 1 to 3, plus a
 * list of card ids in field 4. The scalars are optional varints omitted at zero. The list is
 * appended to when a message is read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_STD_MineGarrsion
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		private int _ownerCid = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="ownerCid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ownerCid
		{
			get { return _ownerCid; }
			set { _ownerCid = value; }
		}

		/// <summary>
		/// Position 0 equals the default and is not written, so it decodes the same as an unset
		/// position.
		/// </summary>
		private int _position = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int position
		{
			get { return _position; }
			set { _position = value; }
		}

		private int _mineId = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="mineId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mineId
		{
			get { return _mineId; }
			set { _mineId = value; }
		}

		/// <summary>
		/// Never null and never replaced, and an empty list writes nothing. Duplicate ids are kept
		/// as sent, because a List does not require unique values.
		/// </summary>
		private readonly List<int> _cards = new List<int>();
		[global::ProtoBuf.ProtoMember(4, Name="cards", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> cards
		{
			get { return _cards; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
