/*
 * Defines four protobuf-net messages. data describes one mine: mostly optional scalars that are
 * dropped from the wire when zero or empty, the required mineID and refid, lists of
 * TDDefenceTeam.data teams and int usedCards, and an optional nested PlayerRankInfo.data.
 * tdCardList wraps a repeated list of tdCardInfo, each holding a required sid, curHp and maxHp
 * plus an optional curEnergy. tdFightDamage is a flat record of seven required values keyed by a
 * 64-bit sId. core.TDPageInfo.data carries a list of these mine records.
 */
using System;using ProtoBuf;using System.Collections.Generic;using System.ComponentModel;
namespace core
{
	namespace TDMineInfo
	{
		
		[Serializable, ProtoContract(Name=@"data")]
		public partial class data : IExtensible
		{
			public data() {}
			
			/// <summary>
			/// Every optional field in data follows one rule: DefaultValue matches the initializer.
			/// For example, status 0 or an empty name is not written, and a reader missing that tag
			/// keeps the initial value, so zero cannot be told apart from absent.
			/// </summary>
			private string _name = "";
			[ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default), DefaultValue("")]
			public string name
			{
				get { return _name; }
				set { _name = value; }
			}
			private int _status = default(int);
			[ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
			public int status
			{
				get { return _status; }
				set { _status = value; }
			}
			private int _income = default(int);
			[ProtoMember(3, IsRequired = false, Name=@"income", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
			public int income
			{
				get { return _income; }
				set { _income = value; }
			}
			private int _timeleft = default(int);
			[ProtoMember(4, IsRequired = false, Name=@"timeleft", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
			public int timeleft
			{
				get { return _timeleft; }
				set { _timeleft = value; }
			}
			private int _ownerCid = default(int);
			[ProtoMember(5, IsRequired = false, Name=@"ownerCid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
			public int ownerCid
			{
				get { return _ownerCid; }
				set { _ownerCid = value; }
			}
			private int _type = default(int);
			[ProtoMember(6, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
			public int type
			{
				get { return _type; }
				set { _type = value; }
			}
			private int _lastUpdateTime = default(int);
			[ProtoMember(7, IsRequired = false, Name=@"lastUpdateTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
			public int lastUpdateTime
			{
				get { return _lastUpdateTime; }
				set { _lastUpdateTime = value; }
			}
			/// <summary>
			/// Each element is a full TDDefenceTeam.data with its own card and equipment lists, so
			/// the encoded size of a mine grows with the number of teams times the cards per team.
			/// The list is get-only and is filled in place on read.
			/// </summary>
			private readonly List<core.TDDefenceTeam.data> _teams = new List<core.TDDefenceTeam.data>();
			[ProtoMember(8, Name=@"teams", DataFormat = DataFormat.Default)]
			public List<core.TDDefenceTeam.data> teams
			{
				get { return _teams; }
			}
  
			/// <summary>
			/// Required despite sitting among optional fields, because IsRequired makes
			/// protobuf-net write tags 9 and 10 even when the value is zero.
			/// </summary>
			private int _mineID;
			[ProtoMember(9, IsRequired = true, Name=@"mineID", DataFormat = DataFormat.TwosComplement)]
			public int mineID
			{
				get { return _mineID; }
				set { _mineID = value; }
			}
			private int _refid;
			[ProtoMember(10, IsRequired = true, Name=@"refid", DataFormat = DataFormat.TwosComplement)]
			public int refid
			{
				get { return _refid; }
				set { _refid = value; }
			}
			private int _pvpLevel = default(int);
			[ProtoMember(11, IsRequired = false, Name=@"pvpLevel", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
			public int pvpLevel
			{
				get { return _pvpLevel; }
				set { _pvpLevel = value; }
			}
			private int _attackTimeRemain = default(int);
			[ProtoMember(12, IsRequired = false, Name=@"attackTimeRemain", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
			public int attackTimeRemain
			{
				get { return _attackTimeRemain; }
				set { _attackTimeRemain = value; }
			}
			/// <summary>
			/// These repeated ints are unpacked, so three ids cost three separate tag-and-varint
			/// pairs. The list starts empty and is never replaced.
			/// </summary>
			private readonly List<int> _usedCards = new List<int>();
			[ProtoMember(13, Name=@"usedCards", DataFormat = DataFormat.TwosComplement)]
			public List<int> usedCards
			{
				get { return _usedCards; }
			}
  
			private string _ownerName = "";
			[ProtoMember(14, IsRequired = false, Name=@"ownerName", DataFormat = DataFormat.Default), DefaultValue("")]
			public string ownerName
			{
				get { return _ownerName; }
				set { _ownerName = value; }
			}
			/// <summary>
			/// A nested message that stays null unless set, and DefaultValue(null) leaves a null
			/// playerInfo out of the output. A reader that sees no tag 15 leaves it null, so
			/// callers check for null before using it.
			/// </summary>
			private core.PlayerRankInfo.data _playerInfo = null;
			[ProtoMember(15, IsRequired = false, Name=@"playerInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
			public core.PlayerRankInfo.data playerInfo
			{
				get { return _playerInfo; }
				set { _playerInfo = value; }
			}
			private int _totalIncome = default(int);
			[ProtoMember(16, IsRequired = false, Name=@"totalIncome", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
			public int totalIncome
			{
				get { return _totalIncome; }
				set { _totalIncome = value; }
			}
			/// <summary>
			/// Stores tags this class does not map, letting them round-trip through a read and a
			/// later write. It is created only when GetExtensionObject asks with createIfMissing
			/// true.
			/// </summary>
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
		[Serializable, ProtoContract(Name=@"tdCardInfo")]
		public partial class tdCardInfo : IExtensible
		{
			public tdCardInfo() {}
			
			private int _sid;
			[ProtoMember(1, IsRequired = true, Name=@"sid", DataFormat = DataFormat.TwosComplement)]
			public int sid
			{
				get { return _sid; }
				set { _sid = value; }
			}
			/// <summary>
			/// curHp and maxHp are both required and stored independently. Nothing here checks
			/// curHp against maxHp or against zero, so any range rule belongs to the code that
			/// fills them.
			/// </summary>
			private int _curHp;
			[ProtoMember(2, IsRequired = true, Name=@"curHp", DataFormat = DataFormat.TwosComplement)]
			public int curHp
			{
				get { return _curHp; }
				set { _curHp = value; }
			}
			private int _maxHp;
			[ProtoMember(3, IsRequired = true, Name=@"maxHp", DataFormat = DataFormat.TwosComplement)]
			public int maxHp
			{
				get { return _maxHp; }
				set { _maxHp = value; }
			}
			/// <summary>
			/// The only optional member of tdCardInfo, so a card with curEnergy 0 writes just tags
			/// 1 to 3.
			/// </summary>
			private int _curEnergy = default(int);
			[ProtoMember(4, IsRequired = false, Name=@"curEnergy", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
			public int curEnergy
			{
				get { return _curEnergy; }
				set { _curEnergy = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
		[Serializable, ProtoContract(Name=@"tdCardList")]
		public partial class tdCardList : IExtensible
		{
			public tdCardList() {}
			
			/// <summary>
			/// The sole member of tdCardList, so an empty cardHp list produces no field data beyond
			/// any extension fields.
			/// </summary>
			private readonly List<core.TDMineInfo.tdCardInfo> _cardHp = new List<core.TDMineInfo.tdCardInfo>();
			[ProtoMember(1, Name=@"cardHp", DataFormat = DataFormat.Default)]
			public List<core.TDMineInfo.tdCardInfo> cardHp
			{
				get { return _cardHp; }
			}
  
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
		[Serializable, ProtoContract(Name=@"tdFightDamage")]
		public partial class tdFightDamage : IExtensible
		{
			public tdFightDamage() {}
			
			/// <summary>
			/// A long under TwosComplement, encoded as a varint of up to ten bytes. It can hold
			/// values beyond the int range used by the other ids in this file.
			/// </summary>
			private long _sId;
			[ProtoMember(1, IsRequired = true, Name=@"sId", DataFormat = DataFormat.TwosComplement)]
			public long sId
			{
				get { return _sId; }
				set { _sId = value; }
			}
			private int _refId;
			[ProtoMember(2, IsRequired = true, Name=@"refId", DataFormat = DataFormat.TwosComplement)]
			public int refId
			{
				get { return _refId; }
				set { _refId = value; }
			}
			private int _level;
			[ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
			public int level
			{
				get { return _level; }
				set { _level = value; }
			}
			private int _starLevel;
			[ProtoMember(4, IsRequired = true, Name=@"starLevel", DataFormat = DataFormat.TwosComplement)]
			public int starLevel
			{
				get { return _starLevel; }
				set { _starLevel = value; }
			}
			private int _quality;
			[ProtoMember(5, IsRequired = true, Name=@"quality", DataFormat = DataFormat.TwosComplement)]
			public int quality
			{
				get { return _quality; }
				set { _quality = value; }
			}
			private int _enhanceLevel;
			[ProtoMember(6, IsRequired = true, Name=@"enhanceLevel", DataFormat = DataFormat.TwosComplement)]
			public int enhanceLevel
			{
				get { return _enhanceLevel; }
				set { _enhanceLevel = value; }
			}
			/// <summary>
			/// Like the other six fields, damage is required and written on every serialization, so
			/// a damage of 0 still appears on the wire as tag 7 with value 0.
			/// </summary>
			private int _damage;
			[ProtoMember(7, IsRequired = true, Name=@"damage", DataFormat = DataFormat.TwosComplement)]
			public int damage
			{
				get { return _damage; }
				set { _damage = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
	}
	
}
