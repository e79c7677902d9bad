/*
 * Carries the outcome of a trial fight for protobuf-net: five optional ints in fields 1 to 5, then
 * a list of core.FightCheck.data records in field 6. The ints curTrailType, curTrailDiffculty,
 * result, useTime and score are each dropped from the wire when 0. A reader therefore sees 0 both
 * for a missing field and for an explicit 0. The checks list is filled in place on read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_CommitTrialFight
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		private int _curTrailType = default(int);
		/// <summary>
		/// Fields 1 to 5 share one layout: a private backing field starting at 0, DefaultValue 0,
		/// and a TwosComplement varint. A negative value such as -1 is written as ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="curTrailType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int curTrailType
		{
			get { return _curTrailType; }
			set { _curTrailType = value; }
		}

		private int _curTrailDiffculty = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="curTrailDiffculty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int curTrailDiffculty
		{
			get { return _curTrailDiffculty; }
			set { _curTrailDiffculty = value; }
		}

		private int _result = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}

		private int _useTime = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="useTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int useTime
		{
			get { return _useTime; }
			set { _useTime = value; }
		}

		private int _score = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}

		/// <summary>
		/// There is no setter, so callers add checks to the existing list rather than replacing it.
		/// Each element is written as its own field-6 record.
		/// </summary>
		private readonly List<core.FightCheck.data> _checks = new List<core.FightCheck.data>();
		[global::ProtoBuf.ProtoMember(6, Name="checks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<core.FightCheck.data> checks
		{
			get { return _checks; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
