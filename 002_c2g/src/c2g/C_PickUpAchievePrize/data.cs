/*
 * Holds one optional 64-bit integer, prizeSid, at tag 1 as a varint.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_PickUpAchievePrize
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// 300 takes two varint bytes, a negative value takes ten, and 0 is not written at all.
		/// </summary>
		private long _prizeSid = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="prizeSid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long prizeSid
		{
			get { return _prizeSid; }
			set { _prizeSid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
