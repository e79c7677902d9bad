/*
 * Protocol-buffer message carrying a single 64-bit fight id in field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_STD_QueryDefenceRecordDetail
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// Encoded as a varint, so any positive id up to 2^63−1 fits. Zero is the default and is
		/// omitted.
		/// </summary>
		private long _fightID = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="fightID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long fightID
		{
			get { return _fightID; }
			set { _fightID = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
