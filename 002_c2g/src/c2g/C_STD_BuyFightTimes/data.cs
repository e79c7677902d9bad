/*
 * Protocol-buffer message with one integer, times, in field 1. Unknown incoming fields are kept in
 * the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_STD_BuyFightTimes
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// No range is enforced here, so any int, zero or negative, is accepted. Zero is not
		/// written to the stream.
		/// </summary>
		private int _times = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int times
		{
			get { return _times; }
			set { _times = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
