/*
 * Protocol-buffer message describing a card team in fields 1 to 5: an integer teamType, lists of
 * battle and reserve card ids, and lists of nested cheer-card and tdCards records. Every list is
 * get-only, starts empty and is appended to when a message is read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_SetCardTeam
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		private int _teamType = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="teamType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int teamType
		{
			get { return _teamType; }
			set { _teamType = value; }
		}

		/// <summary>
		/// Both id lists keep their order, and the same id may appear in both because nothing here
		/// cross-checks them.
		/// </summary>
		private readonly List<int> _battleCards = new List<int>();
		[global::ProtoBuf.ProtoMember(2, Name="battleCards", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> battleCards
		{
			get { return _battleCards; }
		}

		private readonly List<int> _reserveCards = new List<int>();
		[global::ProtoBuf.ProtoMember(3, Name="reserveCards", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> reserveCards
		{
			get { return _reserveCards; }
		}

		/// <summary>
		/// Each element is written as its own embedded message under tag 4, and tdCards below does
		/// the same under tag 5.
		/// </summary>
		private readonly List<core.CheerCard.data> _cheerCards = new List<core.CheerCard.data>();
		[global::ProtoBuf.ProtoMember(4, Name="cheerCards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<core.CheerCard.data> cheerCards
		{
			get { return _cheerCards; }
		}

		private readonly List<core.TowerDefenceCard.data> _tdCards = new List<core.TowerDefenceCard.data>();
		[global::ProtoBuf.ProtoMember(5, Name="tdCards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<core.TowerDefenceCard.data> tdCards
		{
			get { return _tdCards; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
