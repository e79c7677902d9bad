/*
 * Pairs an optional integer at tag 1 with an ordered list of integers at tag 2 in one protobuf-net
 * message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_GuildWar_SortTeam
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Order survives the round trip, so [3, 1, 2] arrives as [3, 1, 2]; each value is a
		/// separate unpacked entry, and decoding into an existing instance appends to the list.
		/// </summary>
		private readonly List<int> _cidList = new List<int>();
		[global::ProtoBuf.ProtoMember(2, Name="cidList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> cidList
		{
			get { return _cidList; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
