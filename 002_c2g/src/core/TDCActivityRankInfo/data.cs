/*
 * Holds one ranked entry as a protobuf-net message named data. The rank, cid, name, icon and score
 * fields are required and written on every serialization, while teamLv, vipLv, guildID and
 * guildName are optional. The class is partial, so other parts can add members to the same type.
 */
using System;using ProtoBuf;using System.Collections.Generic;using System.ComponentModel;
namespace core
{
	namespace TDCActivityRankInfo
	{
		
		[Serializable, ProtoContract(Name=@"data")]
		public partial class data : IExtensible
		{
			public data() {}
			
			private int _rank;
			[ProtoMember(1, IsRequired = true, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
			public int rank
			{
				get { return _rank; }
				set { _rank = value; }
			}
			private int _cid;
			[ProtoMember(2, IsRequired = true, Name=@"cid", DataFormat = DataFormat.TwosComplement)]
			public int cid
			{
				get { return _cid; }
				set { _cid = value; }
			}
			/// <summary>
			/// No initializer here, so a new instance holds null until name is set, unlike
			/// guildName, which starts out empty.
			/// </summary>
			private string _name;
			[ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
			public string name
			{
				get { return _name; }
				set { _name = value; }
			}
			private int _icon;
			[ProtoMember(4, IsRequired = true, Name=@"icon", DataFormat = DataFormat.TwosComplement)]
			public int icon
			{
				get { return _icon; }
				set { _icon = value; }
			}
			private int _score;
			[ProtoMember(5, IsRequired = true, Name=@"score", DataFormat = DataFormat.TwosComplement)]
			public int score
			{
				get { return _score; }
				set { _score = value; }
			}
			/// <summary>
			/// Each optional int carries DefaultValue(0) matching its initializer, so protobuf-net
			/// skips a zero on write, and a reader that finds no tag 6 keeps 0. An entry with
			/// teamLv 0 and one never given a teamLv therefore look the same.
			/// </summary>
			private int _teamLv = default(int);
			[ProtoMember(6, IsRequired = false, Name=@"teamLv", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
			public int teamLv
			{
				get { return _teamLv; }
				set { _teamLv = value; }
			}
			private int _vipLv = default(int);
			[ProtoMember(7, IsRequired = false, Name=@"vipLv", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
			public int vipLv
			{
				get { return _vipLv; }
				set { _vipLv = value; }
			}
			private int _guildID = default(int);
			[ProtoMember(8, IsRequired = false, Name=@"guildID", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
			public int guildID
			{
				get { return _guildID; }
				set { _guildID = value; }
			}
			private string _guildName = "";
			[ProtoMember(9, IsRequired = false, Name=@"guildName", DataFormat = DataFormat.Default), DefaultValue("")]
			public string guildName
			{
				get { return _guildName; }
				set { _guildName = value; }
			}
			/// <summary>
			/// Holds fields whose tags this class does not map, so they survive a read followed by
			/// a write. It is created only when GetExtensionObject is called with createIfMissing
			/// true.
			/// </summary>
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
	}
	
}
