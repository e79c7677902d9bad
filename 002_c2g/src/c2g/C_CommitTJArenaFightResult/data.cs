/*
 * Carries a fight id, an outcome and a list of core.FightCheck.data records as protobuf-net fields
 * 1 to 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_CommitTJArenaFightResult
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		private long _curFightId = default(long);
		/// <summary>
		/// A long sent as a varint. A value of 0 equals DefaultValue and is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="curFightId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long curFightId
		{
			get { return _curFightId; }
			set { _curFightId = value; }
		}

		/// <summary>
		/// Unlike the other optional fields in this class, result has no DefaultValue attribute.
		/// How a zero value is handled is therefore left to protobuf-net's own default rules.
		/// </summary>
		private core.ProtoEnum.TJArenaFightResult _result = default(core.ProtoEnum.TJArenaFightResult);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public core.ProtoEnum.TJArenaFightResult result
		{
			get { return _result; }
			set { _result = value; }
		}

		/// <summary>
		/// The list has only a getter. Reading appends each decoded check to this same instance, so
		/// a reused message also keeps checks from earlier reads.
		/// </summary>
		private readonly List<core.FightCheck.data> _checks = new List<core.FightCheck.data>();
		[global::ProtoBuf.ProtoMember(3, Name="checks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<core.FightCheck.data> checks
		{
			get { return _checks; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
