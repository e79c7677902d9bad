/*
 * A protobuf-net message with two scalars and three repeated fields: integers at tags 2 and 3, and
 * embedded core.CheerCard.data messages at tag 4. The lists are created with the object and have
 * no setters, so callers append to them in place before serializing, and a reader fills those same
 * instances.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_GuildWar_SaveTeam
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// A value of 0 equals the declared default, so it is not written, and a reader sees 0
		/// either way.
		/// </summary>
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Written unpacked, as one tag-2 entry per element in list order; duplicates are kept, and
		/// an empty list emits nothing.
		/// </summary>
		private readonly List<int> _battles = new List<int>();
		[global::ProtoBuf.ProtoMember(2, Name="battles", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> battles
		{
			get { return _battles; }
		}

		private readonly List<int> _reserves = new List<int>();
		[global::ProtoBuf.ProtoMember(3, Name="reserves", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> reserves
		{
			get { return _reserves; }
		}

		/// <summary>
		/// Each card is encoded as a length-prefixed embedded message under tag 4.
		/// </summary>
		private readonly List<core.CheerCard.data> _cheers = new List<core.CheerCard.data>();
		[global::ProtoBuf.ProtoMember(4, Name="cheers", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<core.CheerCard.data> cheers
		{
			get { return _cheers; }
		}

		/// <summary>
		/// Encoded as a varint: 5 takes one byte, while -1 is sign-extended to ten bytes.
		/// </summary>
		private int _order = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int order
		{
			get { return _order; }
			set { _order = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
