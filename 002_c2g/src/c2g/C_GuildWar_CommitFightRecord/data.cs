/*
 * Declares the protobuf message data for C_GuildWar_CommitFightRecord: a long fightId, a result
 * enum, an optional nested review message, and two repeated message lists, checks and cards.
 * Scalars are left out at their defaults, review only when set, and the lists are filled in place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_GuildWar_CommitFightRecord
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// Tag 1, a long plain varint, left out when 0.
		/// </summary>
		private long _fightId = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="fightId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long fightId
		{
			get { return _fightId; }
			set { _fightId = value; }
		}

		/// <summary>
		/// Has no DefaultValue attribute; it starts at the enum's zero value and is encoded as its
		/// underlying integer.
		/// </summary>
		private core.ProtoEnum.FightResult _result = default(core.ProtoEnum.FightResult);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public core.ProtoEnum.FightResult result
		{
			get { return _result; }
			set { _result = value; }
		}

		/// <summary>
		/// Null by default and written only when set; absent on read leaves it null.
		/// </summary>
		private core.FightReviewInfo.data _review = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="review", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public core.FightReviewInfo.data review
		{
			get { return _review; }
			set { _review = value; }
		}

		/// <summary>
		/// Get-only list of nested messages under tag 4; a reader appends to it, and an empty list
		/// writes nothing.
		/// </summary>
		private readonly List<core.FightCheck.data> _checks = new List<core.FightCheck.data>();
		[global::ProtoBuf.ProtoMember(4, Name="checks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<core.FightCheck.data> checks
		{
			get { return _checks; }
		}

		/// <summary>
		/// Tag 5, each card a nested message written in list order; like checks it is never
		/// replaced, only filled.
		/// </summary>
		private readonly List<core.TDMineInfo.tdCardInfo> _cards = new List<core.TDMineInfo.tdCardInfo>();
		[global::ProtoBuf.ProtoMember(5, Name="cards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<core.TDMineInfo.tdCardInfo> cards
		{
			get { return _cards; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
