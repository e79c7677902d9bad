/*
 * Holds one protobuf-net message of twenty-two int members. Tags 1 to 19 are required and always
 * written, and tags 20 to 22 are optional with a declared default of 0. The serializer builds the
 * object through the empty constructor and assigns each member found on the wire through its
 * setter, so a member absent from the input keeps the zero the field starts with. Unknown tags go
 * into the extension object rather than being lost.
 */
namespace core.CardCheck
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Backing fields hold the decoded values directly, and the properties below add no checks,
		/// so any int, negative ones included, round-trips unchanged.
		/// </summary>
		private int _sId;

		private int _refId;

		private int _level;

		private int _attack;

		private int _defence;

		private int _maxHP;

		private int _dodgeLv;

		private int _hitLv;

		private int _critLv;

		private int _tenaLv;

		private int _parryLv;

		private int _peneLv;

		private int _critDmg;

		private int _skillLv1;

		private int _skillLv2;

		private int _skillLv3;

		private int _skillLv4;

		private int _finalDmg;

		private int _finalDef;

		private int _attackInGame;

		private int _allRage;

		private int _activitySkillCount;

		private global::ProtoBuf.IExtension extensionObject;

		public data()
		{
		}

		/// <summary>
		/// This explicit interface member can only be reached through an IExtensible reference. It
		/// delegates to the library helper, which creates the store on demand when createIfMissing
		/// is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		/// <summary>
		/// Tag numbers, not property names, identify members on the wire. Renaming sId changes
		/// nothing in the encoded data, but renumbering it breaks reading data written under the
		/// old number.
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

		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="attack", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int attack
		{
			get
			{
				return _attack;
			}
			set
			{
				_attack = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="defence", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int defence
		{
			get
			{
				return _defence;
			}
			set
			{
				_defence = value;
			}
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="maxHP", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int maxHP
		{
			get
			{
				return _maxHP;
			}
			set
			{
				_maxHP = value;
			}
		}

		/// <summary>
		/// The level members under tags 7 to 12 are plain ints with no range check. A value like
		/// 250 encodes in two varint bytes, since one byte holds only up to 127.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired=true, Name="dodgeLv", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int dodgeLv
		{
			get
			{
				return _dodgeLv;
			}
			set
			{
				_dodgeLv = value;
			}
		}

		[global::ProtoBuf.ProtoMember(8, IsRequired=true, Name="hitLv", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int hitLv
		{
			get
			{
				return _hitLv;
			}
			set
			{
				_hitLv = value;
			}
		}

		[global::ProtoBuf.ProtoMember(9, IsRequired=true, Name="critLv", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int critLv
		{
			get
			{
				return _critLv;
			}
			set
			{
				_critLv = value;
			}
		}

		[global::ProtoBuf.ProtoMember(10, IsRequired=true, Name="tenaLv", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int tenaLv
		{
			get
			{
				return _tenaLv;
			}
			set
			{
				_tenaLv = value;
			}
		}

		[global::ProtoBuf.ProtoMember(11, IsRequired=true, Name="parryLv", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int parryLv
		{
			get
			{
				return _parryLv;
			}
			set
			{
				_parryLv = value;
			}
		}

		[global::ProtoBuf.ProtoMember(12, IsRequired=true, Name="peneLv", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int peneLv
		{
			get
			{
				return _peneLv;
			}
			set
			{
				_peneLv = value;
			}
		}

		[global::ProtoBuf.ProtoMember(13, IsRequired=true, Name="critDmg", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int critDmg
		{
			get
			{
				return _critDmg;
			}
			set
			{
				_critDmg = value;
			}
		}

		/// <summary>
		/// The four skill levels take consecutive tags 14 to 17. A fifth one would need a fresh tag
		/// above 22, because tag 18 onward already belongs to other members and reusing a number
		/// would clash with them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(14, IsRequired=true, Name="skillLv1", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int skillLv1
		{
			get
			{
				return _skillLv1;
			}
			set
			{
				_skillLv1 = value;
			}
		}

		[global::ProtoBuf.ProtoMember(15, IsRequired=true, Name="skillLv2", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int skillLv2
		{
			get
			{
				return _skillLv2;
			}
			set
			{
				_skillLv2 = value;
			}
		}

		[global::ProtoBuf.ProtoMember(16, IsRequired=true, Name="skillLv3", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int skillLv3
		{
			get
			{
				return _skillLv3;
			}
			set
			{
				_skillLv3 = value;
			}
		}

		[global::ProtoBuf.ProtoMember(17, IsRequired=true, Name="skillLv4", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int skillLv4
		{
			get
			{
				return _skillLv4;
			}
			set
			{
				_skillLv4 = value;
			}
		}

		[global::ProtoBuf.ProtoMember(18, IsRequired=true, Name="finalDmg", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int finalDmg
		{
			get
			{
				return _finalDmg;
			}
			set
			{
				_finalDmg = value;
			}
		}

		[global::ProtoBuf.ProtoMember(19, IsRequired=true, Name="finalDef", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int finalDef
		{
			get
			{
				return _finalDef;
			}
			set
			{
				_finalDef = value;
			}
		}

		/// <summary>
		/// This member is optional with DefaultValue(0), so protobuf-net skips writing it when it
		/// equals 0, and a message without tag 20 leaves the field at its initial 0. As a result, a
		/// sent zero and an omitted value read back the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(20, IsRequired=false, Name="attackInGame", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int attackInGame
		{
			get
			{
				return _attackInGame;
			}
			set
			{
				_attackInGame = value;
			}
		}

		/// <summary>
		/// A nonzero allRage such as 3 costs three bytes: the key for tag 21 is 21×8=168, which
		/// needs two varint bytes, and the value needs one. A value of 0 costs nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(21, IsRequired=false, Name="allRage", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int allRage
		{
			get
			{
				return _allRage;
			}
			set
			{
				_allRage = value;
			}
		}

		/// <summary>
		/// Tag 22 is the highest declared tag. A sender that omits it still yields 0 here, so
		/// messages lacking the three optional tags decode normally.
		/// </summary>
		[global::ProtoBuf.ProtoMember(22, IsRequired=false, Name="activitySkillCount", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int activitySkillCount
		{
			get
			{
				return _activitySkillCount;
			}
			set
			{
				_activitySkillCount = value;
			}
		}
	}
}
