/*
 * Carries one int refid as protobuf field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_ExchangeAward
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// A refid of 0 is not written because it matches the default, and decoding a message
		/// without field 1 leaves it at 0.
		/// </summary>
		private int _refid = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="refid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int refid
		{
			get { return _refid; }
			set { _refid = value; }
		}

		/// <summary>
		/// Keeps fields this class does not declare, so re-encoding preserves them.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
