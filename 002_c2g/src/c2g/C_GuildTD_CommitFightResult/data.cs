/*
 * Declares the protobuf message data for C_GuildTD_CommitFightResult, the largest request here,
 * with nine tagged fields: ids, a result enum, a mercenary id, two repeated lists and two nested
 * messages. Scalars are optional varints left out at their defaults, lists are repeated fields
 * filled in place, and the nested messages are written only when set. Fields it does not know are
 * kept in extensionObject.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_GuildTD_CommitFightResult
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// Tag 1, a long written as a plain varint and skipped when 0.
		/// </summary>
		private long _fightID = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="fightID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long fightID
		{
			get { return _fightID; }
			set { _fightID = value; }
		}

		/// <summary>
		/// Tags 2 and 3 carry the mine's owner and id as optional ints with default 0.
		/// </summary>
		private int _mineOwnerCid = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="mineOwnerCid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mineOwnerCid
		{
			get { return _mineOwnerCid; }
			set { _mineOwnerCid = value; }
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
		/// Unlike the other scalars it carries no DefaultValue attribute; it starts at the enum's
		/// zero value and is encoded as its underlying integer.
		/// </summary>
		private core.ProtoEnum.FightResult _fightResult = default(core.ProtoEnum.FightResult);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="fightResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public core.ProtoEnum.FightResult fightResult
		{
			get { return _fightResult; }
			set { _fightResult = value; }
		}

		/// <summary>
		/// Tag 5, an optional int left out when 0.
		/// </summary>
		private int _mercenarySID = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="mercenarySID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mercenarySID
		{
			get { return _mercenarySID; }
			set { _mercenarySID = value; }
		}

		/// <summary>
		/// Get-only and readonly, so callers add ids to this list and a reader appends into it;
		/// written unpacked, one tag 6 entry per element, and an empty list writes nothing.
		/// </summary>
		private readonly List<int> _teamMembers = new List<int>();
		[global::ProtoBuf.ProtoMember(6, Name="teamMembers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> teamMembers
		{
			get { return _teamMembers; }
		}

		/// <summary>
		/// Each element is a nested message under tag 7, in list order; like teamMembers it is
		/// filled in place, never replaced.
		/// </summary>
		private readonly List<core.FightCheck.data> _checks = new List<core.FightCheck.data>();
		[global::ProtoBuf.ProtoMember(7, Name="checks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<core.FightCheck.data> checks
		{
			get { return _checks; }
		}

		/// <summary>
		/// Null by default and left out when null, so a reader leaves it null if tag 8 is absent.
		/// </summary>
		private core.TDMineInfo.tdCardList _cardHpList = null;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="cardHpList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public core.TDMineInfo.tdCardList cardHpList
		{
			get { return _cardHpList; }
			set { _cardHpList = value; }
		}

		/// <summary>
		/// Tag 9, a nested message written only when set; null after a read that lacked it.
		/// </summary>
		private core.FightReviewInfo.data _fightDetail = null;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="fightDetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public core.FightReviewInfo.data fightDetail
		{
			get { return _fightDetail; }
			set { _fightDetail = value; }
		}

		/// <summary>
		/// Created on demand to hold unknown fields met on read.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
