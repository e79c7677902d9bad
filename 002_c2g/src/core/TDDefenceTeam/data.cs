/*
 * Describes one defence team as a protobuf-net message. It has a required ownerCid, repeated cards
 * and equips messages from core.CardInfo and core.EquipInfo, a repeated int campSkill, and
 * optional position, playername, teamLv and guildName. core.TDMineInfo.data keeps a list of these
 * in its teams field.
 */
using System;using ProtoBuf;using System.Collections.Generic;using System.ComponentModel;
namespace core
{
	namespace TDDefenceTeam
	{
		
		[Serializable, ProtoContract(Name=@"data")]
		public partial class data : IExtensible
		{
			public data() {}
			
			private int _ownerCid;
			[ProtoMember(1, IsRequired = true, Name=@"ownerCid", DataFormat = DataFormat.TwosComplement)]
			public int ownerCid
			{
				get { return _ownerCid; }
				set { _ownerCid = value; }
			}
			/// <summary>
			/// This get-only list is created once with the object, and protobuf-net adds decoded
			/// elements to it. Callers therefore fill it with Add instead of assigning a new list,
			/// and an empty list writes nothing for tag 2.
			/// </summary>
			private readonly List<core.CardInfo.data> _cards = new List<core.CardInfo.data>();
			[ProtoMember(2, Name=@"cards", DataFormat = DataFormat.Default)]
			public List<core.CardInfo.data> cards
			{
				get { return _cards; }
			}
  
			private int _position = default(int);
			[ProtoMember(3, IsRequired = false, Name=@"position", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
			public int position
			{
				get { return _position; }
				set { _position = value; }
			}
			/// <summary>
			/// Not marked packed, so each id is written as its own tag 4 varint, and a negative id
			/// under TwosComplement takes ten bytes.
			/// </summary>
			private readonly List<int> _campSkill = new List<int>();
			[ProtoMember(4, Name=@"campSkill", DataFormat = DataFormat.TwosComplement)]
			public List<int> campSkill
			{
				get { return _campSkill; }
			}
  
			private readonly List<core.EquipInfo.data> _equips = new List<core.EquipInfo.data>();
			[ProtoMember(5, Name=@"equips", DataFormat = DataFormat.Default)]
			public List<core.EquipInfo.data> equips
			{
				get { return _equips; }
			}
  
			private string _playername = "";
			[ProtoMember(6, IsRequired = false, Name=@"playername", DataFormat = DataFormat.Default), DefaultValue("")]
			public string playername
			{
				get { return _playername; }
				set { _playername = value; }
			}
			private int _teamLv = default(int);
			[ProtoMember(7, IsRequired = false, Name=@"teamLv", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
			public int teamLv
			{
				get { return _teamLv; }
				set { _teamLv = value; }
			}
			private string _guildName = "";
			[ProtoMember(8, IsRequired = false, Name=@"guildName", DataFormat = DataFormat.Default), DefaultValue("")]
			public string guildName
			{
				get { return _guildName; }
				set { _guildName = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
	}
	
}
