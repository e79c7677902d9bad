/*
 * Defines the protobuf-net message for one card. It has fifteen required ints under tags 1 to 15,
 * eleven optional ints with a default of 0 under tags 16 to 23 and 25 to 27, and a repeated list
 * of CardBreakInfo messages under tag 24. Deserialization starts from the empty constructor, sets
 * scalars through setters, and appends each tag 24 entry to the list the object already owns.
 * CardTeamInfo holds these objects in its cards list.
 */
namespace core.CardInfo
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		private int _sId;

		private int _refId;

		private int _level;

		private int _starLevel;

		private int _quality;

		private int _element;

		private int _power;

		private int _enhanceLevel;

		/// <summary>
		/// Hp and currentHP are separate fields under tags 9 and 26, and the class never sets
		/// either one from the other.
		/// </summary>
		private int _Hp;

		private int _leaderSkillLv;

		private int _passiveSkillLv_1;

		private int _passiveSkillLv_2;

		private int _passiveSkillLv_3;

		/// <summary>
		/// exp sits at tag 14, between the third and fourth passive skill levels. Declaration order
		/// has no effect on the wire; only the tag numbers do.
		/// </summary>
		private int _exp;

		private int _passiveSkillLv_4;

		private int _rune_1;

		private int _rune_2;

		private int _rune_3;

		private int _rune_4;

		private int _rune_5;

		private int _status;

		private int _cid;

		private int _activeSkillLv;

		/// <summary>
		/// The list is created once with the object and never replaced, since it is readonly and
		/// its property has no setter. Deserialization fills it by calling Add, so reading a second
		/// message into the same instance appends to the existing entries rather than replacing
		/// them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::core.CardBreakInfo.data> _cardBreakInfo = new global::System.Collections.Generic.List<global::core.CardBreakInfo.data>();

		private int _order;

		private int _currentHP;

		private int _angry;

		private global::ProtoBuf.IExtension extensionObject;

		public data()
		{
		}

		/// <summary>
		/// Returns the store of unknown fields. When createIfMissing is false and nothing unknown
		/// was read, the result can be null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		/// <summary>
		/// Required members are always emitted, even as 0, so every serialized card carries tags 1
		/// to 15.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="sId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int sId
		{
			get
			{
				return _sId;
			}
			set
			{
				_sId = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="refId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int refId
		{
			get
			{
				return _refId;
			}
			set
			{
				_refId = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get
			{
				return _level;
			}
			set
			{
				_level = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="starLevel", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int starLevel
		{
			get
			{
				return _starLevel;
			}
			set
			{
				_starLevel = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="quality", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int quality
		{
			get
			{
				return _quality;
			}
			set
			{
				_quality = value;
			}
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="element", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int element
		{
			get
			{
				return _element;
			}
			set
			{
				_element = value;
			}
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired=true, Name="power", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int power
		{
			get
			{
				return _power;
			}
			set
			{
				_power = value;
			}
		}

		[global::ProtoBuf.ProtoMember(8, IsRequired=true, Name="enhanceLevel", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int enhanceLevel
		{
			get
			{
				return _enhanceLevel;
			}
			set
			{
				_enhanceLevel = value;
			}
		}

		[global::ProtoBuf.ProtoMember(9, IsRequired=true, Name="Hp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Hp
		{
			get
			{
				return _Hp;
			}
			set
			{
				_Hp = value;
			}
		}

		[global::ProtoBuf.ProtoMember(10, IsRequired=true, Name="leaderSkillLv", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int leaderSkillLv
		{
			get
			{
				return _leaderSkillLv;
			}
			set
			{
				_leaderSkillLv = value;
			}
		}

		/// <summary>
		/// The passive skill levels use tags 11 to 13 and 15. Tag 14 in between belongs to exp, so
		/// the four levels do not form a contiguous tag range.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired=true, Name="passiveSkillLv_1", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int passiveSkillLv_1
		{
			get
			{
				return _passiveSkillLv_1;
			}
			set
			{
				_passiveSkillLv_1 = value;
			}
		}

		[global::ProtoBuf.ProtoMember(12, IsRequired=true, Name="passiveSkillLv_2", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int passiveSkillLv_2
		{
			get
			{
				return _passiveSkillLv_2;
			}
			set
			{
				_passiveSkillLv_2 = value;
			}
		}

		[global::ProtoBuf.ProtoMember(13, IsRequired=true, Name="passiveSkillLv_3", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int passiveSkillLv_3
		{
			get
			{
				return _passiveSkillLv_3;
			}
			set
			{
				_passiveSkillLv_3 = value;
			}
		}

		[global::ProtoBuf.ProtoMember(14, IsRequired=true, Name="exp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int exp
		{
			get
			{
				return _exp;
			}
			set
			{
				_exp = value;
			}
		}

		[global::ProtoBuf.ProtoMember(15, IsRequired=true, Name="passiveSkillLv_4", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int passiveSkillLv_4
		{
			get
			{
				return _passiveSkillLv_4;
			}
			set
			{
				_passiveSkillLv_4 = value;
			}
		}

		/// <summary>
		/// Optional with default 0: a rune slot holding 0 is left out of the output entirely, and a
		/// missing tag 16 reads back as 0, so the two cases cannot be told apart after a round
		/// trip.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired=false, Name="rune_1", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int rune_1
		{
			get
			{
				return _rune_1;
			}
			set
			{
				_rune_1 = value;
			}
		}

		[global::ProtoBuf.ProtoMember(17, IsRequired=false, Name="rune_2", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int rune_2
		{
			get
			{
				return _rune_2;
			}
			set
			{
				_rune_2 = value;
			}
		}

		[global::ProtoBuf.ProtoMember(18, IsRequired=false, Name="rune_3", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int rune_3
		{
			get
			{
				return _rune_3;
			}
			set
			{
				_rune_3 = value;
			}
		}

		[global::ProtoBuf.ProtoMember(19, IsRequired=false, Name="rune_4", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int rune_4
		{
			get
			{
				return _rune_4;
			}
			set
			{
				_rune_4 = value;
			}
		}

		[global::ProtoBuf.ProtoMember(20, IsRequired=false, Name="rune_5", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int rune_5
		{
			get
			{
				return _rune_5;
			}
			set
			{
				_rune_5 = value;
			}
		}

		/// <summary>
		/// A status of 2 costs three bytes: the key for tag 21 is 21×8=168, which needs two varint
		/// bytes, and the value needs one. A status of 0 is not written at all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(21, IsRequired=false, Name="status", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int status
		{
			get
			{
				return _status;
			}
			set
			{
				_status = value;
			}
		}

		[global::ProtoBuf.ProtoMember(22, IsRequired=false, Name="cid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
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

		[global::ProtoBuf.ProtoMember(23, IsRequired=false, Name="activeSkillLv", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int activeSkillLv
		{
			get
			{
				return _activeSkillLv;
			}
			set
			{
				_activeSkillLv = value;
			}
		}

		/// <summary>
		/// This repeated message member has no IsRequired. Each CardBreakInfo entry is written as
		/// its own length-prefixed record under tag 24, and an empty list writes nothing. The
		/// getter returns the live list, so callers change the card's break entries by adding to it
		/// or clearing it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(24, Name="cardBreakInfo", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::core.CardBreakInfo.data> cardBreakInfo
		{
			get
			{
				return _cardBreakInfo;
			}
		}

		/// <summary>
		/// order, currentHP and angry resume numbering after the list at tags 25 to 27. All three
		/// are optional and skipped when 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(25, IsRequired=false, Name="order", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int order
		{
			get
			{
				return _order;
			}
			set
			{
				_order = value;
			}
		}

		[global::ProtoBuf.ProtoMember(26, IsRequired=false, Name="currentHP", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int currentHP
		{
			get
			{
				return _currentHP;
			}
			set
			{
				_currentHP = value;
			}
		}

		/// <summary>
		/// Tag 27 is the highest tag in this message, so a new member needs a number above it to
		/// avoid colliding with existing ones.
		/// </summary>
		[global::ProtoBuf.ProtoMember(27, IsRequired=false, Name="angry", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int angry
		{
			get
			{
				return _angry;
			}
			set
			{
				_angry = value;
			}
		}
	}
}
