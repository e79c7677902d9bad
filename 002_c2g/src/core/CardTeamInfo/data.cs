/*
 * Bundles a team into one protobuf-net message. It holds an optional int and a nested
 * PlayerRankInfo, repeated lists of CardInfo, CheerCard and EquipInfo messages, a repeated int
 * list, and a trailing optional int. The four lists are readonly and created with the object, so
 * they are never null and deserialization appends into them. Scalar and nested members come in
 * through setters.
 */
namespace core.CardTeamInfo
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		private int _cid;

		/// <summary>
		/// Each entry in this list is a full CardInfo message, which nests its own CardBreakInfo
		/// list, so one team message can hold several levels of nested records.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::core.CardInfo.data> _cards = new global::System.Collections.Generic.List<global::core.CardInfo.data>();

		private readonly global::System.Collections.Generic.List<global::core.CheerCard.data> _cheers = new global::System.Collections.Generic.List<global::core.CheerCard.data>();

		private readonly global::System.Collections.Generic.List<global::core.EquipInfo.data> _equipList = new global::System.Collections.Generic.List<global::core.EquipInfo.data>();

		/// <summary>
		/// campList is not marked IsPacked, so each int is written with its own tag-6 key. A list
		/// holding 3 and 7 takes four bytes: one key byte and one value byte per element.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _campList = new global::System.Collections.Generic.List<int>();

		private global::core.PlayerRankInfo.data _playerInfo;

		private int _guildPVPLv;

		private global::ProtoBuf.IExtension extensionObject;

		public data()
		{
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="cid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int cid
		{
			get
			{
				return _cid;
			}
			set
			{
				_cid = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, Name="cards", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::core.CardInfo.data> cards
		{
			get
			{
				return _cards;
			}
		}

		[global::ProtoBuf.ProtoMember(4, Name="cheers", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::core.CheerCard.data> cheers
		{
			get
			{
				return _cheers;
			}
		}

		[global::ProtoBuf.ProtoMember(5, Name="equipList", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::core.EquipInfo.data> equipList
		{
			get
			{
				return _equipList;
			}
		}

		[global::ProtoBuf.ProtoMember(6, Name="campList", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> campList
		{
			get
			{
				return _campList;
			}
		}

		/// <summary>
		/// playerInfo carries tag 2 even though it is declared after tags 3 to 6; only the number
		/// matters on the wire. With DefaultValue(null), a null reference is not written and reads
		/// back as null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="playerInfo", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::core.PlayerRankInfo.data playerInfo
		{
			get
			{
				return _playerInfo;
			}
			set
			{
				_playerInfo = value;
			}
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired=false, Name="guildPVPLv", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int guildPVPLv
		{
			get
			{
				return _guildPVPLv;
			}
			set
			{
				_guildPVPLv = value;
			}
		}
	}
}
